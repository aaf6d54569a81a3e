public class LevelInfo
{
	public string key;

	public string question;

	public string[] arrayHint;

	public string messageWin;

	public static LevelInfo ParseInfo(string info)
	{
		string[] array = info.Split('^');
		LevelInfo levelInfo = new LevelInfo();
		levelInfo.key = array[0];
		levelInfo.question = array[1];
		// Hints are '@'-separated; fewer than four '^' fields makes indexing throw.
		levelInfo.arrayHint = array[2].Split('@');
		levelInfo.messageWin = array[3];
		return levelInfo;
	}

	public string getHintMessage()
	{
		// A single hint is returned unnumbered; several become "1:a\n2:b".
		if (arrayHint.Length == 1)
		{
			return arrayHint[0];
		}
		string text = "";
		for (int i = 0; i < arrayHint.Length; i++)
		{
			text = text + (i + 1).ToString() + ":" + arrayHint[i];
			if (i != arrayHint.Length - 1)
			{
				text += "\n";
			}
		}
		return text;
	}
}
