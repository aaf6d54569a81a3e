/*
 * Registers LitJson importers so JSON numbers can fill string fields and numeric strings can fill
 * int fields; RegisterCustomJsonParse must run before any mapping that needs them.
 */
using UnityEngine;
using LitJson;

public class JsonImporterExt
{
	public static void RegisterCustomJsonParse()
	{
		JsonMapper.RegisterImporter<int, string>(ImporterIntToString);
		JsonMapper.RegisterImporter<string, int>(ImporterStringToInt);
	}

	static string ImporterIntToString(int input)
	{
		return input.ToString();
	}

	static int ImporterStringToInt(string input)
	{
		int result = int.MaxValue;
		// On failure TryParse sets result to 0, so the input "abc" logs an error and yields 0.
		bool isSuccess = int.TryParse(input, out result);
		if (isSuccess)
		{
			return result;
		}
		else
		{
			Debug.LogError("ImporterStringToInt error input:" + input);
			return result;
		}
	}
}
