/*
 * Plain data for one word with its pron and expl strings.
 */
using UnityEngine;

public class Word {
	public string pron;
	public string word;
    public string expl;
}
