/*
 * Picks an H5 link entry by key. A Java class chooses the key by weight, and a JSON list of
 * entries is searched for the first entry whose key matches. The Java class handle is created
 * once, when the type is first used.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class WeightConfig 
{
	/// <summary>
	/// Static handle to the Java class, shared by every call to getTypeByWeight.
	/// </summary>
	private static AndroidJavaClass classWeightConfig = new AndroidJavaClass("com.config.WeightConfig");
	
	public static int getTypeByWeight(string key) {
		// The key string is passed to the Java static method, which returns the selected integer
		// type.
		return classWeightConfig.CallStatic<int>("getTypeByWeight", key);
	}

	
	/*
	配置格式字段说明。
	    1.固定权重为key值相应的权重。
	    2.随机权重为该连接在本次数组中整体权重与整体数组总权重比例。如demo为 50/60=0.833
	    3.title：H5名称。
	    4.url：连接。
	*/

	public static H5ConfigEntity getH5ConfigEntityByWeight() {
		// Built-in JSON list with entries keyed 1 to 4, passed to GetCustomProperty along with the
		// property name.
		string h5Config = "[{ \"key\": 1, \"weight\": 10, \"title\": \"推啊-新-示例\", \"url\": \"https://engine.lvehaisen.com/index/activity?appKey=APP_KEY_PLACEHOLDER&adslotId=AD_SLOT_ID_PLACEHOLDER\" }, { \"key\": 2, \"weight\": 0, \"title\": \"豆盟\", \"url\": \"http://interaction.bayimob.com/gameHtml?appkey=APP_KEY_PLACEHOLDER&adSpaceKey=AD_SPACE_KEY_PLACEHOLDER\" }, { \"key\": 3, \"weight\": 0, \"title\": \"变现猫\", \"url\": \"https://i.fawulu.com/activities/?appKey=APP_KEY_PLACEHOLDER&appEntrance=2&business=money\" },{ \"key\": 4, \"weight\": 0, \"title\": \"testin\", \"url\": \"https://t.testin.cn/sspserver/gameHtml?appKey=APP_KEY_PLACEHOLDER&adSeatId=AD_SEAT_ID_PLACEHOLDER\" }]";
		try {
			// The key is chosen before the list is read, so the list only decides which entry
			// matches the key.
			int key = getTypeByWeight("IAD_DEFAULT");
			string result = MTAAPI.getInstance().GetCustomProperty("IAD_DEFAULT", h5Config);
			// The list is parsed from whatever GetCustomProperty returns, not directly from the
			// built-in string.
			List<H5ConfigEntity> h5ConfigEntities = (JsonMapper.ToObject<List<H5ConfigEntity>>(result));
			for (int i = 0; i < h5ConfigEntities.Count; i++) {
				H5ConfigEntity h5ConfigEntity = h5ConfigEntities[i];
				// The first entry with a matching key is returned; for example, a key of 3 returns
				// the entry whose key is 3.
				if (h5ConfigEntity.key == key) {
					return h5ConfigEntity;
				}
			}
		}
		catch (Exception e) {
			// Exceptions are written to the console and then rethrown, so callers still see the
			// failure.
			Console.WriteLine(e);
			throw;
		}

		// Reached when no entry has the chosen key; for example, a key of 5 against keys 1 to 4
		// returns null.
		return null;
	}
}
