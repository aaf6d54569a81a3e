/*
 * Plain data holder for one H5 link entry, matched by key in WeightConfig.
 */
using UnityEngine;

public class H5ConfigEntity
{
    public int key;
    public int weight;
    public string title;
    public string url;
}
