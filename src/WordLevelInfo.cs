/*
 * Describes one word-puzzle level read from JSON. posx and posy are parallel coordinate lists,
 * idiom lists the accepted answers, and answer lists the indexes of the answer words. Coordinates
 * may be stored zero-based or one-based. HasZeorIndex decides which by looking for any 0, and
 * GetPosX, GetPosY and GetMaxRowColumn rely on it to return zero-based positions and a grid size.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class WordLevelInfo
{
    public List<string> word;
    public List<int> barrier;
    public List<string> idiom;
    public List<int> posx;
    public List<int> posy;
    public List<int> answer;
    public int id;

    public static WordLevelInfo JsonToObject(string json)
    {
        // Reads with LitJson, while toJsonString writes with Unity's JsonUtility.
        return JsonMapper.ToObject<WordLevelInfo>(json);
    }
    public string toJsonString()
    {
        return JsonUtility.ToJson(this);
    }

    /// <summary>
    /// 是否为答案词语
    /// </summary>
    public bool IsAnswer(int index)
    {
        return answer.Contains(index);
    }

    /// <summary>
    /// 获取词语行列
    /// </summary>
    public int GetMaxRowColumn()
    {
        // Example: posx {1,3} and posy {2,4} hold no 0, so the size is 4; with posx {0,3} the
        // lists are zero-based and the size is 4 + 1 = 5.
        int row = GetMaxRow();
        int col = GetMaxColumn();
        int value = row < col ? col : row;
        if(!HasZeorIndex())
        {
            return value;
        }
        return value + 1;
    }

    /// <summary>
    /// 获取词语行数
    /// </summary>
    public int GetMaxRow()
    {
        // Starts at -1, so an empty posx returns -1.
        int rowMax = -1;
        for(int i=0;i<posx.Count;i++)
        {
            if(posx[i] > rowMax)
            {
                rowMax = posx[i];
            }
        }
        return rowMax;
    }

    /// <summary>
    /// 获取词语列数
    /// </summary>
    public int GetMaxColumn()
    {
        int colMax = -1;
        for (int i = 0; i < posy.Count; i++)
        {
            if (posy[i] > colMax)
            {
                colMax = posy[i];
            }
        }
        return colMax;
    }

    /// <summary>
    /// 词语中心位置 行
    /// </summary>
    public int GetPosX(int index)
    {
        if (HasZeorIndex())
        {
            return posx[index];
        }
        return posx[index] - 1;
    }
    /// <summary>
    /// 词语中心位置 列
    /// </summary>
    public int GetPosY(int index)
    {
        if (HasZeorIndex())
        {
            return posy[index];
        }
        return posy[index] - 1;
    }

    public bool HasZeorIndex()
    {
        if (posx.Contains(0))
        {
            return true;
        }
        if (posy.Contains(0))
        {
            return true;
        }
        return false;
    }

    public WordCheckState CheckAnswer(string _word1, string _word2, string _word3, string _word4)
    {
        string letters = _word1 + _word2 + _word3 + _word4;
        // Fewer than four characters means some slot is still empty, so the answer is neither
        // right nor wrong yet.
        if (letters.Length < 4)
        {
            return WordCheckState.UNSURE;
        }
        if (!idiom.Contains(letters))
        {
            return WordCheckState.ERROR;
        }

        return WordCheckState.OK;
    }
}
