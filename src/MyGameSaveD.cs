/*
 * Saves and loads one player per account as JSON text, encrypted through DesUtil, in the storage
 * directory. Each account has a main file and a backup file, named by a prefix plus the account
 * name. Init must run first: it scans the directory and fills one in-memory list per prefix.
 * Lookups try the main list before the backup list. Saving writes the files and replaces the
 * account's entry in the main list, and the delete methods remove both files and list entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Common;

public class MyGameSaveD
{
    public List<MySavePlayer> mySaveGameInfoList = new List<MySavePlayer>();
    public List<MySavePlayer> mySaveBackGameInfoList = new List<MySavePlayer>();

    public static MyGameSaveD Instance = new MyGameSaveD();

    private string saveFileName = "mySaveData";

    private string saveBackFileName = "mySaveBackData";

    /// <summary>
    /// The same key is used by DesEncrypt and DesDecrypt, so files written with one value decrypt
    /// only with that same value.
    /// </summary>
    private string desEncryptKey = "0XFFFFFF";

    public long MySaveTime
    {
        get;
        set;
    }

    public MyGameSaveD()
    {
    }

    /// <summary>
    /// Returns the first entry with this account name from the main list, then from the backup
    /// list, or null if neither has one.
    /// </summary>
    public MySavePlayer GetMySaveCharacter(string acountName)
    {
        MySavePlayer player = null;
        foreach (MySavePlayer info in mySaveGameInfoList)
        {
            if (info.AcountName == acountName)
            {
                player = info;
                break;
            }
        }
        if (player == null)
        {
            foreach (MySavePlayer info in mySaveBackGameInfoList)
            {
                if (info.AcountName == acountName)
                {
                    player = info;
                    break;
                }
            }
        }
        return player;
    }

    public void ReadAllSaveData()
    {
    }

    /// <summary>
    ///  从存档中初始化 save_players
    /// </summary>
    public void Init()
    {
        mySaveGameInfoList.Clear();
        mySaveBackGameInfoList.Clear();

        string file_path = GetPath();
        // Only files at the top level of the directory are scanned, and any file whose path
        // contains a prefix is loaded.
        string [] fileList = Directory.GetFiles(file_path);
        foreach(string filename in fileList)
        {
            if (filename.Contains(saveFileName))
            {
                var myData = LoadMyGameData(filename);
                if (myData != null)
                {
                    mySaveGameInfoList.Add(myData);
                }
            }
            else if(filename.Contains(saveBackFileName))
            {
                var myData = LoadMyGameData(filename);
                if (myData != null)
                {
                    mySaveBackGameInfoList.Add(myData);
                }
            }
            else
            {
                
            }
        }
        
    }
    /// <summary>
    /// Removes both the main and the backup file for the account, then every list entry with that
    /// account name.
    /// </summary>
    public void DeleteMySaveData(MySavePlayer Data)
    {
        string file_path = GetPath();
        string[] fileList = Directory.GetFiles(file_path);
        foreach (string filename in fileList)
        {
            string name = Path.GetFileName(filename);
            if (name == saveFileName + Data.AcountName || name == saveBackFileName + Data.AcountName)
            {
                File.Delete(filename);
            }
        }
        List<MySavePlayer> tempMySaveDataList = new List<MySavePlayer>();
        for (int i = 0; i < mySaveGameInfoList.Count; i++)
        {
            if (mySaveGameInfoList[i].AcountName != Data.AcountName)
            {
                tempMySaveDataList.Add(mySaveGameInfoList[i]);
            }
        }
        mySaveGameInfoList = tempMySaveDataList;
        mySaveBackGameInfoList.RemoveAll(p => p.AcountName == Data.AcountName);
    }

    /// <summary>
    /// Removes only the main file, and removes the entry from the main list through List.Remove;
    /// the backup file and entry stay.
    /// </summary>
    public void DeleteMySaveDataByVersion(MySavePlayer Data)
    {
        string file_path = GetPath();
        string[] fileList = Directory.GetFiles(file_path);
        string needDeleteFilename = string.Empty; ;
        foreach (string filename in fileList)
        {
            if (Path.GetFileName(filename) == saveFileName + Data.AcountName)
            {
                needDeleteFilename = filename;
                break;
            }
        }
        if (!string.IsNullOrEmpty(needDeleteFilename))
        {
            File.Delete(needDeleteFilename);
        }

        mySaveGameInfoList.Remove(Data);
    }

    /// <summary>
    /// Deletes every top-level file in the storage directory and clears PlayerPrefs; the in-memory
    /// lists are left as they are.
    /// </summary>
    public void DeleteAllSaveData()
    {
        string file_path = GetPath();
        string[] fileList = Directory.GetFiles(file_path);
        foreach (string filename in fileList)
        {
            File.Delete(filename);
        }
        PlayerPrefs.DeleteAll();
    }

    public T Read<T>(MySerializable ob, SaveBasicData data) where T : MySerializable
    {
        var instance = Read(ob, data);
        return instance as T;
    }

    public MySerializable Read(MySerializable ob, SaveBasicData data)
    {
        data.Read(ob);
        return ob;
    }

    public T Save<T>(MySerializable ob) where T : SaveBasicData
    {
        var instance = Save(ob, typeof(T)) as T;
        return instance;
    }

    /// <summary>
    /// MyType needs a parameterless constructor; Activator creates it, and it then copies the
    /// object's state through Save.
    /// </summary>
    public SaveBasicData Save(MySerializable ob, System.Type MyType)
    {
        SaveBasicData I = Activator.CreateInstance(MyType) as SaveBasicData;
        I.Save(ob);
        return I;
    }





    /// <summary>
    /// 保存所有的数据
    /// </summary>
    public void SaveAllData()
    {
        SavePlayerData(Global.MeManager1.MainPlayer);
        MySaveTime = TimeManager.Instance.GetTime();
    }



    public void ReadPartData<T>(T saveBasicData, MySerializable ob, List<Action<MySerializable>> FuncList) 
        where T : SaveBasicData
    {
        saveBasicData.Read(ob, FuncList);
    }

    /// <summary>
    /// Writes only the main file, and only for MySavePlayer; other types are saved in memory and
    /// then logged as errors.
    /// </summary>
    public void SavePartData<T>(T saveBasicData, MySerializable ob, List<Action<MySerializable>> FuncList) 
        where T : SaveBasicData
    {
        saveBasicData.Save(ob, FuncList);
        if (saveBasicData is MySavePlayer)
        {
            DoSavePlayer(saveBasicData as MySavePlayer);
        }
        else
        {
            LogUtils.Error("未支持---------------------请支持");
        }
    }

    /// <summary>
    /// 保存玩家数据
    /// </summary>
    public void SavePlayerData(Player myPlayer)
    {
        if (myPlayer == null)
        {
            LogUtils.Error(" 玩家对象不存在，无法存储数据 ");
            return;
        }
        MySavePlayer I = Save<MySavePlayer>(myPlayer);
        DoSavePlayer(I);
        DoSavePlayerImpl(I, saveBackFileName);
    }


    private void DoSavePlayer(MySavePlayer Data)
    {
        MySaveDataInternal(Data);
        DoSavePlayerImpl(Data,saveFileName);
    }

    private void DoSavePlayerImpl(MySavePlayer Data, string fileName)
    {
        string mySaveData = JsonUtils.ToJson(Data);
        string file_path = GetPath();
        // Example: the prefix mySaveData and account p1 give the storage directory plus
        // /mySaveDatap1.
        string Path = file_path + fileName + Data.AcountName;
        LogUtils.Info("  mySaveData: " + mySaveData);

        var str = mySaveData;
        str = DesUtil.DesEncrypt(mySaveData, desEncryptKey);

        WriteAllText(Path, str);
    }

    /// <summary>
    /// Tries up to five times with no delay between attempts; after the fifth failure it logs and
    /// returns without throwing.
    /// </summary>
    public void WriteAllText(string filePath, string data)
    {
        int writeCount = 0;
        while (true)
        {
            try
            {
                File.WriteAllText(filePath, data, System.Text.Encoding.UTF8);
                break;
            }
            catch (Exception e)
            {
                writeCount++;
                if (writeCount >= 5)
                {
                    LogUtils.Error("写入文件失败:::" + filePath + ":::" + e);
                    break;
                }
            }
        }
    }

    string GetPath()
    {
        return ApplicationPathUtil.storageDirectory + "/";
    }
    /// <summary>
    /// Retries like WriteAllText and returns null after five failures.
    /// </summary>
    public string ReadAllText(string filePath)
    {
        string ret = null;
        int readCount = 0;
        while (true)
        {
            try
            {
                ret = ClientLogic.LoadFileHelper.ReadAllText(filePath);
                break;
            }
            catch (Exception e)
            {
                readCount++;
				LogUtils.Debug("读取文件失败:::" + filePath);

				LogUtils.Debug("尝试再次读取文件:::" + filePath); 	
                if (readCount >= 5)
                {
                    LogUtils.Error("读取文件失败:::" + filePath + "::::" + e);
                    break;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Content with no { is taken as encrypted and decrypted before parsing. Plain JSON is parsed
    /// as it is. Empty or unreadable files give null and are skipped by Init.
    /// </summary>
    MySavePlayer LoadMyGameData( string file)
    {
        string mySaveData = ReadAllText(file);
        if (string.IsNullOrEmpty(mySaveData))
        {
            LogUtils.Info("未找到对应的存档文件: " + file);
            return null;
        }
        if (!mySaveData.Contains("{"))
        {
            mySaveData = DesUtil.DesDecrypt(mySaveData, desEncryptKey);
        }
        return JsonUtils.FromJson<MySavePlayer>(mySaveData);
    }





    /// <summary>
    /// Only replaces an entry that already exists; a newly saved account is not added to the list
    /// until the next Init.
    /// </summary>
    private void MySaveDataInternal(MySavePlayer Data)
    {
        for(int i = 0; i < mySaveGameInfoList.Count ; i ++ )
        {
            if (mySaveGameInfoList[i].AcountName == Data.AcountName)
            {
                mySaveGameInfoList[i] = Data;
                break;
            }
        }
        
    }

    
}
