/*
 * Replaces a file's contents with a string. WriteOutFile deletes any file at the path, then
 * creates a new one and writes the string followed by a line break.
 */
using UnityEngine;
using System.IO;

public class PMJsonStreamTool {
	public PMJsonStreamTool(){}
	public void WriteOutFile(string Str,string path)
	{
		DeleteFile(path);
		CreateFile(path, Str);
	}

	private void DeleteFile(string path)
	{
		FileInfo data=new FileInfo(path);
		if(!data.Exists)
		{
			return;
		}
		File.Delete(path);  
	}

	private void CreateFile(string path, string info)
	{
		StreamWriter sw;
		FileInfo data=new FileInfo(path);
		Debug.Log(path);
		if(!data.Exists)
			sw=data.CreateText();
		else 
			sw=data.AppendText();
		sw.WriteLine(info);
		sw.Close();
		sw.Dispose();
	}
}
