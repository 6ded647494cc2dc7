/*
 * Loads files from Unity's Resources folders as TextAsset text or bytes, and reads files under the
 * StreamingAssets path into an in-memory stream.
 */
using System;
using System.IO;
using System.Text;

using Object = UnityEngine.Object;

namespace Common
{
    /// <summary>
    /// 外部资源加载模块
    /// </summary>
    public class ResouceUtils
    {
        /// <summary>
        /// 外部加载文本
        /// </summary>
        public static string LoadText(string fileName)
        {
            //原文件名带后缀名
            fileName = fileName.Substring(0, fileName.LastIndexOf("."));
            //得到文本字符串
            return UnityResourcesLoad(fileName).text;
        }

        /// <summary>
        /// 使用Unity的方式外部加载文本
        /// </summary>
        private static UnityEngine.TextAsset UnityResourcesLoad(string fileName)
        {
            // Resources.Load takes a path without extension, which is why callers strip it first.
            // It returns null when nothing matches.
            UnityEngine.TextAsset text = UnityEngine.Resources.Load<UnityEngine.TextAsset>(fileName);
            return text;
        }

        /// <summary>
        /// 外部加载字节文件
        /// </summary>
        public static Stream GetFileStream(string fileName)
        {
            /* 完整路径 */
            fileName = UnityEngine.Application.streamingAssetsPath + "/" + fileName;
            /* 文件流 */
            string buffer = ClientLogic.LoadFileHelper.ReadAllText(fileName);
            // The text from LoadFileHelper is re-encoded as UTF-8 bytes for the stream; for
            // example, "Ab" becomes a 2-byte stream.
            return new MemoryStream(Encoding.UTF8.GetBytes(buffer));
        }

        /// <summary>
        /// 外部加载字节文件
        /// </summary>
        public static byte[] GetFileBytes(string fileName)
        {
            //同文本加载文件
            fileName = fileName.Substring(0, fileName.LastIndexOf("."));
            // Cuts at the last dot, so "cfg/map.bytes" loads "cfg/map"; a name without a dot makes
            // Substring throw.
            UnityEngine.TextAsset text = UnityResourcesLoad(fileName);
            if (text == null)
            {
                // Unlike LoadText, which would throw on .text, a missing asset gives null here.
                return null;
            }
            return text.bytes;
        }
    }
}
