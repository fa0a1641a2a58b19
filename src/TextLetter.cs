/*
 * Looks up its character in the shared list and shows the sprite at the same index; characters not
 * in the list hide the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLetter : MonoBehaviour
{
    public Image image;
    public char displayLet;

    public void UpdateLetter()
    {
        if (TextGenerator._textSpriteIndices.Contains(displayLet))
        {
            image.enabled = true;
            image.sprite = TextGenerator._textSprites[TextGenerator._textSpriteIndices.IndexOf(displayLet)];
        }
        else
        {
            image.enabled = false;
            image.sprite = null;
        }
    }
}
