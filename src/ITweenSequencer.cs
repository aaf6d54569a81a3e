/*
 * Links the listed iTweenAnimation entries so each completion starts the next, then starts the
 * first on this object; the last entry gets no successor.
 */
using System.Collections.Generic;
using UnityEngine;

public class ITweenSequencer : MonoBehaviour
{
    public List<iTweenAnimation> sequence;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < sequence.Count; i++)
        {
            if (sequence.Count > 1 && i < sequence.Count - 1)
            {
                sequence[i].SetOnComplete(sequence[i + 1]);
            }
        }
        // An empty list or a null first entry starts nothing.
        if (sequence.Count > 0 && sequence[0] != null)
        {
            sequence[0].StartAnimation(gameObject);
        }
    }
}
