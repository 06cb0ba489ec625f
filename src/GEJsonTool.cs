/*
 * Reads LitJson values as int, float, string, bool, or '#'-separated number arrays. Every reader
 * except the bool one goes through the value's string form. Empty text gives -1 for the numeric
 * readers, and an empty string or empty array for the others.
 */
using UnityEngine;
using LitJson;

public class GEJsonTool {
	public static int JsonGetInt(JsonData jsonData){
		string dataStr =  jsonData.ToString();
		if(string.IsNullOrEmpty(dataStr)){
			return -1;
		}
		int val = 0;
		// The TryParse result is not checked, so text such as "abc" gives 0, the same as a real 0.
		int.TryParse(dataStr,out val);
		return val;
	}

	public static float JsonGetFloat(JsonData jsonData){
		string dataStr =  jsonData.ToString();
		if(string.IsNullOrEmpty(dataStr)){
			return -1;
		}
		float val = 0;
		float.TryParse(dataStr,out val);
		return val;
	}

	public static string JsonGetStr(JsonData jsonData){
		string dataStr =  jsonData.ToString();
		if(string.IsNullOrEmpty(dataStr)){
			return string.Empty;
		}
		return dataStr;
	}

	public static int[] JsonGetIntArray(JsonData jsonData){
		string dataStr =  jsonData.ToString();
		if(string.IsNullOrEmpty(dataStr)){
			return new int[0];
		}
		// Example: "3#x#7" gives {3, 0, 7}, and "3#" gives {3, 0}, because each part that fails to
		// parse becomes 0.
		string[] strArray = dataStr.Split('#');

		int[] dataArray = new int[strArray.Length];

		for(int i = 0;i < strArray.Length;i++){
			int val = 0;
			int.TryParse(strArray[i],out val);
			dataArray[i] = val;
		}


		return dataArray;
	}

	public static float[] JsonGetFloatArray(JsonData jsonData){
		string dataStr =  jsonData.ToString();
		if(string.IsNullOrEmpty(dataStr)){
			return new float[0];
		}
		string[] strArray = dataStr.Split('#');
		
		float[] dataArray = new float[strArray.Length];

		for(int i = 0;i < strArray.Length;i++){
			float val = 0;
			float.TryParse(strArray[i],out val);
			dataArray[i] = val;
		}
		
		return dataArray;

	}

	public static bool JsonGetBool(JsonData jsonData){
		// Unlike the others, this reads the value as a boolean directly rather than through its
		// text.
		return (bool)jsonData;
	}
}
