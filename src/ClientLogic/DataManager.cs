using System;
using System.IO;
using Common;
using UnityEngine;

namespace ClientLogic
{
    /// <summary>
    /// 管理CSV文件的读取
    /// </summary>
    public class DataManager : Singleton<DataManager>
    {
        private string _loadPath;

        private string _savePath;
        //加载的文件名
        public const string PlayerStartJsonName = "player_start_json";        
        public const string SupportRoleDataFileName = "role_support";       
        public const string ClientSettingJsonName = "setting_client_json";
        //csv文件拓展名
        private const string CSVEXTENSION = ".csv";
        //json文件拓展名
        private const string JSONEXTENSION = ".txt";
        //初始默认好友数据
        public CSVTable Support_Role_Table;
        //初始角色玩家数据
        public PlayerStartInfoData PlayerStartInfo;
        //基本的客户端设置
        public ClientSetting ClientSeting;

       
        public void Init()
        {            
            // This must be set before any load, since LoadFileContend prepends it. For example,
            // role_support becomes streamingAssetsPath + "/role_support.csv".
            _loadPath = Application.streamingAssetsPath + "/";
            Support_Role_Table = LoadCSV(SupportRoleDataFileName);
            PlayerStartInfo = TryReadCSVFile<PlayerStartInfoData>(PlayerStartJsonName);            
            ClientSeting = TryReadCSVFile<ClientSetting>(ClientSettingJsonName);
        }

        public T TryReadCSVFile<T>(string fileName)
        {
            try
            {
                // Despite the method name, the content is read from a .txt file and parsed as
                // JSON. A parse failure is logged with the file name and then rethrown.
                T result = JsonUtility.FromJson<T>(LoadFileContend(fileName, JSONEXTENSION));
                return result;
            }
            catch
            {
                LogUtils.Error("读取CSV文件时出错，文件名为{0}", fileName);
                throw;
            }
        }

        private CSVTable LoadCSV(string fileName)
        {
            string content = LoadFileContend(fileName, CSVEXTENSION);
            return CSVTable.CreateTable(fileName, content);
        }

        private string LoadFileContend(string fileName, string extension)
        {
            string path = _loadPath  + fileName + extension;
            string fileContent = LoadFileHelper.ReadAllText(path);
            return fileContent;
        }


    }

    public static class LoadFileHelper{
        public static string ReadAllTextByEncoding(string path, System.Text.Encoding encoding)
    {
        Common.LogUtils.DebugPrintf("Read text: "+path, PrintfColor.None);
        if (path.Contains("file://")){
            WWW textRequest = new WWW(path);
            while (!textRequest.isDone && textRequest.error == null) { }
            if (textRequest .error != null)
            {
                Common.LogUtils.Error("load file error + "+textRequest.error);
                return string.Empty;
            }
            if (encoding == System.Text.Encoding.UTF8)
            {
                byte[] bytes = textRequest.bytes;
                int bomLength = bytes.AsSpan().StartsWith(System.Text.Encoding.UTF8.Preamble) ? System.Text.Encoding.UTF8.Preamble.Length : 0;
                string resultString = System.Text.Encoding.UTF8.GetString(bytes, bomLength, bytes.Length - bomLength);
                return resultString;
            }
            return textRequest.text;
        }
        return System.IO.File.ReadAllText(path, encoding);
    }

	public static string ReadAllText(string path)
	{
        Common.LogUtils.DebugPrintf("Read text: "+path, PrintfColor.None);
        if (path.Contains("file://")) {
            WWW textRequest = new WWW(path);
            while (!textRequest.isDone && textRequest.error == null) { }
            if (textRequest .error != null)
            {
                Common.LogUtils.Error("load file error + "+textRequest.error);
                return string.Empty;
            }
            return textRequest.text;
		}
	    // Local paths are always read as UTF-8.
	    return System.IO.File.ReadAllText(path, System.Text.Encoding.UTF8);
	}

	public static byte[] ReadAllBytes(string path)
	{
		// Unlike the text readers, this matches any "://" scheme. It returns null instead of an
		// empty value when the request fails.
		if (path.Contains("://")) {
            WWW textRequest = new WWW(path);
            while (!textRequest.isDone && textRequest.error == null) {
            }
            if (textRequest .error != null)
            {
                Common.LogUtils.Error("load file error + "+textRequest.error);
                return null;
            }
            return textRequest.bytes;
		}
	    return System.IO.File.ReadAllBytes(path);
	}
    }
}
