/*
 * Loads level text, level order and grade tables from Unity Resources into a lazily created
 * singleton and answers lookups by level number. Instance only constructs it, so Init must run
 * before any lookup, because only Init fills the fields those lookups read.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class DataManager
{
	private static DataManager instance = null;

	private Dictionary<string, string> dicInfo = new Dictionary<string, string>();

	private SortInfo sortInfo;

	private List<LevelGrade> _listLevelGrade;

	public static DataManager Instance
	{
		get
		{
			if (instance == null)
			{
				Debug.Log("date1:" + DateTime.Now.ToString());
				instance = new DataManager();
				Debug.Log("date2:" + DateTime.Now.ToString());
				JsonImporterExt.RegisterCustomJsonParse();
			}
			return instance;
		}
	}

	private void LoadData()
	{
		sortInfo = JsonMapper.ToObject<SortInfo>(Resources.Load<TextAsset>("cn-sort").text);
		string[] lines = Resources.Load<TextAsset>("Language-cn").text.Split('\n');
		foreach (string line in lines)
		{
			if (!line.StartsWith("--"))
			{
				string[] fields = line.Split('^');
				// The key is the text before the first '^', and the whole line is stored as the
				// value; Add throws if two lines share a key.
				dicInfo.Add(fields[0], line);
			}
		}
	}

	public void Init()
	{
		LoadData();
		LoadLevelGrade();
		Debug.Log("Init end");
	}

	public LevelInfo GetLevel(int level)
	{
		// Level 1 reads norSort[0], and that entry picks the "level_info_" line.
		string filePath = sortInfo.norSort[level - 1];
		return LevelInfo.ParseInfo(dicInfo["level_info_" + filePath]);
	}

	public string GetLevelPrefabName(int level)
	{
		if (level > sortInfo.norSort.Count)
		{
			return "未找到";
		}
		return sortInfo.norSort[level - 1];
	}

	private void LoadLevelGrade()
	{
		_listLevelGrade = JsonMapper.ToObject<List<LevelGrade>>(Resources.Load<TextAsset>("LevelGrade").text);
	}

	public LevelGrade GetCurrentLevelGrade()
	{
		int currentLevel = UserData.GetCurrentLevel();
		// Walks from the last grade back and returns the first whose LevelMin is below the current
		// level: with minimums 0, 10, 20, level 15 gets the 10 grade and level 10 gets the 0
		// grade.
		for (int i = _listLevelGrade.Count - 1; i >= 0; i--)
		{
			LevelGrade levelGrade = _listLevelGrade[i];
			if (currentLevel > levelGrade.GetLevelMin())
			{
				return levelGrade;
			}
		}
		return _listLevelGrade[0];
	}

	public List<LevelGrade> GetAllGrades()
	{
		return _listLevelGrade;
	}
}
