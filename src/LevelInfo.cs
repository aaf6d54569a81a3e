/// <summary>
/// Parses one '^'-separated level line into a key, question, '@'-separated hints and win message.
/// getHintMessage joins several hints as numbered lines such as "1:a\n2:b" and returns a lone hint
/// unnumbered.
/// </summary>
public class LevelInfo
{
	public string key;

	public string question;

	public string[] arrayHint;

	public string messageWin;

	public static LevelInfo ParseInfo(string info)
	{
		string[] fields = info.Split('^');
		LevelInfo levelInfo = new LevelInfo();
		levelInfo.key = fields[0];
		levelInfo.question = fields[1];
		levelInfo.arrayHint = fields[2].Split('@');
		levelInfo.messageWin = fields[3];
		return levelInfo;
	}

	public string getHintMessage()
	{
		if (arrayHint.Length == 1)
		{
			return arrayHint[0];
		}
		string message = "";
		for (int i = 0; i < arrayHint.Length; i++)
		{
			message = message + (i + 1).ToString() + ":" + arrayHint[i];
			if (i != arrayHint.Length - 1)
			{
				message += "\n";
			}
		}
		return message;
	}
}
