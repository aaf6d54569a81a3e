/*
 * Plain data holder for two string lists, two flags and a URL.
 */
using System.Collections.Generic;

public class SortInfo
{
	public List<string> norSort;
	public List<string> trails;
	public bool xmas;
	public bool sale;
	public string markUrl;
    public SortInfo()
    {
    }
}
