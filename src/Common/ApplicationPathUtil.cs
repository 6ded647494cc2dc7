/*
 * Gives the save directory as Unity's persistentDataPath and creates the folder if it is missing;
 * each get checks the disk again.
 */
using System.IO;
using UnityEngine;

namespace Common
{
    public class ApplicationPathUtil
    {
        /// <summary>
        /// 存档目录（不带结尾的 /），不存在时创建
        /// </summary>
        public static string storageDirectory
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                return dir;
            }
        }
    }
}
