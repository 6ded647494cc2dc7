/*
 * Keeps one flat list of forbidden words from string_forbidden.txt, merging every entry of every
 * line in file order. It offers an exact-match test and a substring search over that list.
 */
using System;
using System.Collections.Generic;

using Common;

using LitJson;


namespace Common
{
    public class ForbiddenD
    {
        public static ForbiddenD Instance = new ForbiddenD();

        private List<string> myAllForbidden = new List<string>();

        public void Init()
        {
            //加载不允许的词汇列表库
            CsvFileAutoUpdate.Instance.RegisterUpdateAction("string_forbidden.txt", Instance.Init);
            List<List<string>> forbiddenList = JsonImportD.Instance.ReadFileListStr("string_forbidden.txt");
            myAllForbidden.Clear();
            foreach (List<string> item in forbiddenList)
            {
                foreach (string str in item)
                {
                    myAllForbidden.Add(str);
                }
            }
        }

        //判断库中是否存在指定名字
        public bool IsForbidden(string str)
        {
            // Matches whole strings only: with "bad" listed, "bad" is forbidden but "badge" is
            // not; GetForbidden covers the substring case.
            return myAllForbidden.Contains(str);
        }

        //尝试返回错误词汇
        public string GetForbidden(string str)
        {
            // Returns the first listed word, in file order, that occurs anywhere inside str;
            // string.Empty means no listed word was found.
            foreach (string item in myAllForbidden)
            {
                if (str.Contains(item))
                {
                    return item;
                }
            }
            return string.Empty;
        }

    }
}
