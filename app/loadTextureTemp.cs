using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The app's image file cache. A download is kept in imgTempPath() under its URL with dots and
/// slashes replaced, which is the name the loaders look for before they download again.
/// </summary>
public class loadTextureTemp : MonoBehaviour
{
	public List<string> imgList = new List<string>();

	public string imgTempPath()
	{
		return Application.persistentDataPath + "/imgTemp";
	}

	//the files cached by earlier runs
	public void loadImgList()
	{
		Directory.CreateDirectory(imgTempPath());
		imgList.Clear();
		foreach (string file in Directory.GetFiles(imgTempPath()))
			imgList.Add(Path.GetFileName(file));
	}

	public IEnumerator createFile(string url, byte[] bytes)
	{
		string fileName = url.Replace(".", "_").Replace("/", "-");
		Directory.CreateDirectory(imgTempPath());
		File.WriteAllBytes(imgTempPath() + "/" + fileName, bytes);
		if (!imgList.Contains(fileName))
			imgList.Add(fileName);
		yield return null;
	}
}
