/*
 * Renders a string as a row of sprite images: Start spawns or gathers the letters, and FixedUpdate
 * pushes each character to its letter and refreshes it when the text changes. The first generator
 * to start fills the static lookup lists every letter reads, so letters rely on some generator
 * having started.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextGenerator : MonoBehaviour
{
    /// <summary>
    /// Filled only by whichever generator starts first; lists on later generators are never copied
    /// here.
    /// </summary>
    public static List<char> _textSpriteIndices;
    public static List<Sprite> _textSprites;

    public List<char> textSpriteIndices;
    public List<Sprite> textSprites;
    public bool useChildrenAsLetters;
    public bool spawnLettersAutomatically;
    public TextLetter letterPrefab;

    public List<TextLetter> letters;
    public string text;
    private string lastText;
    private int counter = 0;
    private int offset;

    void Start()
    {
        if (_textSpriteIndices == null)
        {
            _textSpriteIndices = textSpriteIndices;
            _textSprites = textSprites;
        }

        if (spawnLettersAutomatically)
        {
            letters.Clear();

            offset = 0;
            counter = 0;
            while (counter < text.Length)
            {
                letters.Add(Instantiate(letterPrefab.gameObject, this.transform).GetComponent<TextLetter>());
                letters[counter].GetComponent<RectTransform>().anchoredPosition += Vector2.right * offset;
                letters[counter].GetComponent<RectTransform>().localScale = Vector3.one;
                // Each letter's slot is 14 units after the previous one, but a space only advances
                // 4; for "a b" the letters sit at 0, 14 and 18.
                offset += 14;
                if (text[counter] == ' ')
                {
                    offset -= 10;
                }
                counter++;
            }
        }
        else
        {
            if (useChildrenAsLetters)
            {
                letters.Clear();

                foreach (TextLetter let in GetComponentsInChildren<TextLetter>())
                {
                    letters.Add(let);
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (text != lastText)
        {
            counter = 0;
            while (counter < letters.Count)
            {
                if (counter < text.Length)
                {
                    letters[counter].displayLet = text[counter];
                }
                else
                {
                    // Letters beyond the text's end get character zero, which hides them unless
                    // zero is in the lookup list.
                    letters[counter].displayLet = (char)0;
                }
                letters[counter].UpdateLetter();
                counter++;
            }
            lastText = text;
        }
    }
}
