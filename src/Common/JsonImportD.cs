/*
 * Reads comma-separated table files and turns their rows into JSON object text, then into typed
 * objects or LitJson data. ReadFileListStr reads a file line by line, and DoFileToListStr splits
 * each line into cells, keeping quoted text, arrays and objects whole. ProduceClassStr or
 * ReadCsvToDicSimpleClass then join the cells into key:value pairs through CouplingClassString,
 * and FilterFileStr cleans the text before it is parsed. RegisterEnum must run before any file
 * with enum cells is read, or those cells become 0.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using System.IO;
    using UnityEngine;
    using System.Text;
    using ClientLogic;

    using LitJson;

    public class JsonImportD
    {
        public static JsonImportD Instance = new JsonImportD();

        /// <summary>
        /// Keyed by "Enum" plus the enum type's name, so an enum Color is stored under EnumColor; a
        /// table's type tag must spell this key exactly, apart from quotes.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> MyEnumInfo = new Dictionary<string, Dictionary<string,int>>();

        public JsonImportD() { }

        public void Init()
        { }

        /// <summary>
        /// A second call for a type of the same name does nothing. Values are unboxed to int, so
        /// the enum's underlying type must be int. Two members that share a value get the same name
        /// from Enum.GetName, so the repeat is logged and only one name is kept.
        /// </summary>
        public void RegisterEnum(Type T)
        {
            if (!TypeD.IsEnumType(T))
            {
                LogUtils.Error(string.Format("{0}不是枚举类型", T.Name));
                return;
            }
            if(!MyEnumInfo.ContainsKey("Enum" + T.Name))
            {
                Dictionary<string, int> EnumKeyValue = new Dictionary<string, int>();
                foreach(int i in Enum.GetValues(T))
                {
                    string mykey = Enum.GetName(T, i);
                    if (EnumKeyValue.ContainsKey(mykey))
                    {
                        LogUtils.Info(" 存在相同的key: " + mykey);
                        continue;
                    }
                    EnumKeyValue.Add(mykey,i);
                }
                MyEnumInfo.Add("Enum" + T.Name, EnumKeyValue);
            }
        }

        /// <summary>
        /// A missing type or member throws KeyNotFoundException, which is logged and turned into 0,
        /// so a misspelled cell loads as 0 instead of stopping the load.
        /// </summary>
        int GetEnumIntValue(string type, string name)
        {
            try
            {
                return MyEnumInfo[type][name];
            }
            catch 
            {
                LogUtils.Error(string.Format("Enum{0}:{1}解析有问题", type, name));
                return 0;
            }
        }

        /// <summary>
        /// Row 0 gives each column's type tag and row 1 gives the key written into the JSON; each
        /// later row becomes one object string, and it needs at least as many cells as row 1.
        /// Example: rows [int, EnumColor], [Id, Color] and [3, Red] give {Id:3,Color:n}, where n is
        /// Red's registered value.
        /// </summary>
        List<string> ProduceClassStr(List<List<string>> list)
        {
            List<string> List_name = list[0];
            List<string> List_type = list[1];
            List<string> returnList = new List<string>();
            string item = null;
            for (int i = 2; i < list.Count; i++)
            {
                item = string.Empty;
                for (int j = 0; j < List_type.Count; j++)
                {
					// Empty and null cells are left out of the object, and the comma is added only
					// between pairs, so skipped cells leave no gap.
					if (list[i][j].Length <= 0 || list[i][j] == "null" || list[i][j] == "\"null\"")
                    {
                        continue;
                    }
					if (item.Length > 0)
					{
						item += ",";
					}

                    item += CouplingClassString(List_name[j], List_type[j], list[i][j]);


                }
                FilterFileStr(ref item);
				returnList.Add("{" + item + "}");
            }
            return returnList;
        }

		/// <summary>
		/// Returns an unquoted-key pair TableKey:Value. The true/false check only runs when the tag
		/// does not start with Enum; the four spellings of true give 1 and those of false give 0.
		/// Example: (int, hp, TRUE) gives hp:1.
		/// </summary>
		public string CouplingClassString(string TypeKey, string TableKey,string Value)
		{
			string class_key = string.Empty;
			if (TypeKey.StartsWith("Enum") || TypeKey.StartsWith("\"Enum"))
			{
				// Quotes are stripped from both tag and value so that the quoted form "EnumColor"
				// with value "Red" finds the same entry as EnumColor with Red.
				string name_second = TypeKey.Replace("\"", string.Empty);
				string value_second = Value.Replace("\"", string.Empty);
				class_key = TableKey + ":" + GetEnumIntValue(name_second, value_second);

			}
			else if (Value == "TRUE" || Value == "\"TRUE\"" || Value == "true" || Value == "\"true\"")
			{
				class_key = TableKey + ":" + 1;
			}
			else if (Value == "FALSE" || Value == "\"FALSE\"" || Value == "false" || Value == "\"false\"")
			{
				class_key = TableKey + ":" + 0;
			}
			else
			{
				class_key = TableKey + ":" + Value;
			}

			return class_key;
		}
            
        /// <summary>
        /// The order of steps matters: trailing commas go first, then the quotes a CSV writer puts
        /// around array and object cells, and last the doubled quotes CSV uses for one quote.
        /// Example: "{""a"":[1,]}" becomes {"a":[1]}.
        /// </summary>
        void FilterFileStr(ref string class_str)
        {
			class_str = class_str.Replace(",]", "]");
			class_str = class_str.Replace(",}", "}");

			class_str = class_str.Replace("\"{","{");
			class_str = class_str.Replace("}\"","}");
			class_str = class_str.Replace("\"[","[");
			class_str = class_str.Replace("]\"","]");

			class_str = class_str.Replace("\"\"", "\"");
        }

        /// <summary>
        /// Compares each row's cell count with the first row's and logs each row that differs,
        /// naming it by its first cell; the load goes on.
        /// </summary>
        void CheckFileListCount(List<List<string>> list)
        {
            int num = list[0].Count;
            foreach (List<string> l in list)
            {
                if (l.Count != num)
                {
                    LogUtils.Error(string.Format("解析数量不相等{0} ！= {1} : 关键内容{2}", num, l.Count, l[0]));
                }
            }
        }

        /// <summary>
        /// Splits on every comma, then joins the pieces that form one cell. While an array or
        /// object is open, a running count of openers minus closers decides when it ends. Brackets
        /// inside an object and braces inside an array are copied whole. Example: 1,[2,[3,4]],x
        /// gives the pieces 1, [2, [3, 4]] and x; the depth goes 1, 2, 0, so the cells are 1,
        /// [2,[3,4]] and x.
        /// </summary>
        public List<string> DoFileToListStr(string line)
        {
            List<string> strings = new List<string>();

            string[] array = line.Split(new char[] { ',' });
			bool IsClassIng = false;
			bool IsArrayIng = false;
            int checkCount = 0;
            int checkArrayCount = 0;
            string tempStr = string.Empty;
            string tempStr2 = string.Empty;
            string tempStr3 = string.Empty;

			line = line.Replace(",]","]");
			line = line.Replace(",}","}");

            foreach (string item in array)
            {
                // A quoted text cell that holds commas is joined again until its quotes are closed.
                if (tempStr3.Length > 0 || (!IsClassIng && !IsArrayIng && item.StartsWith("\"") && !item.StartsWith("\"[") && !item.StartsWith("\"{")))
                {
                    tempStr3 += item;
                    // Split returns one more part than there are quotes, so an odd length means
                    // the quotes are paired: "a,b" first arrives as "a (two parts, so a comma is
                    // put back) and then as "a,b" (three parts, so the cell is added).
                    if (tempStr3.Split('"').Length % 2 == 1)
                    {
                        strings.Add(tempStr3);
                        tempStr3 = string.Empty;
                    }
                    else
                    {
                        tempStr3 += ",";
                    }
                    continue;
                }
                // The buffers reset only while no object or array is open, so a cell spread over
                // several pieces keeps its text.
                if (!IsClassIng)
                {
                    checkCount = 0;
                    tempStr = string.Empty;
                }
                if (!IsArrayIng)
                {
                    checkArrayCount = 0;
                    tempStr2 = string.Empty;
                }
                if (!IsClassIng)
                {
                    if (item.StartsWith("[") || item.StartsWith("\"[") || IsArrayIng)
                    {
                        tempStr2 += item;
						checkArrayCount += Regex.Matches(item, @"\[").Count;
                        IsArrayIng = true;
						checkArrayCount -= Regex.Matches(item, @"\]").Count;
                        if (checkArrayCount < 0)
                        {
                            LogUtils.Error(string.Format("{0} : 出现的数量不匹配", item));
                        }

                        // A depth of zero closes the cell; otherwise the comma lost in the split
                        // is put back. A negative depth is only logged.
                        if(checkArrayCount == 0)
                        {
                            IsArrayIng = false;
                            strings.Add(tempStr2);
                        }
                        else
                        {
                            tempStr2 += ",";
                        }
                        continue;
                    }
                }

                if (!IsArrayIng)
                {
					if (item.StartsWith("{") || item.StartsWith("\"{") || IsClassIng)
                    {
                        tempStr += item;
						checkCount += Regex.Matches(item, @"{").Count;
                        IsClassIng = true;
						checkCount -= Regex.Matches(item, @"}").Count;
                        if (checkCount < 0)
                        {
                            LogUtils.Error(string.Format("{0} : 出现的数量不匹配", item));
                        }

						if(checkCount == 0)
                        {
                            IsClassIng = false;
                            strings.Add(tempStr);


                        }
                        else
                        {
                            tempStr += ",";
                        }
                        continue;
                    }
                }
                // Any other piece is a cell by itself, empty pieces included, so column positions
                // stay aligned.
                strings.Add(item);
            }

            return strings;
        }
        /// <summary>
        /// 开始读取 csv
        /// </summary>
        public List<List<string>> ReadFileListStr(string fileName)
        {
            // Returns one list of cells per kept line, header rows included. Blank lines, lines
            // starting with # (quoted or not) and lines whose first cell is empty are skipped.
            Console.WriteLine("StartLoad:" + fileName);
            string lineString;
            StreamReader sr = null;
            List<List<string>> result = new List<List<string>>();
			// The reader and the stream are both closed in finally, even when parsing throws.
			var stream = ResouceUtils.GetFileStream(fileName);
			try
			{
			sr = new StreamReader(stream, Encoding.UTF8);
			while ((lineString = sr.ReadLine()) != null)
            {
                string temp = lineString.Trim();
				if (temp.StartsWith("#") || temp.StartsWith("\"#") || temp.StartsWith(",") || temp.StartsWith("\",") )
                {
                    continue;
                }

                if (temp.Length > 0)
                {
					result.Add(DoFileToListStr(temp.Trim()));
                }
            }
            CheckFileListCount(result);


			}
			finally
			{
				if (sr != null) sr.Close();
				if (stream != null) stream.Close();
			}

            return result;
        }

        /// <summary>
        /// Reads a vertical table. After the two header rows, each row holds an id, a field key, a
        /// value and a type tag, and rows with the same id are merged into one object. Example:
        /// "a",hp,10,int and "a",mp,5,int give a → {hp:10,mp:5}.
        /// </summary>
        public Dictionary<string, T> ReadCsvToDicSimpleClass<T>(string fileName) where T : class
        {
            List<List<string>> list = ReadFileListStr(fileName);
            Dictionary<string, T> myClassDic = new Dictionary<string, T>();

            Dictionary<string, string> reProgressDic = new Dictionary<string, string>();
            List<string> List_name = list[0];
            List<string> List_type = list[1];

            for (int i = 2; i < list.Count; i++)
            {
                List<string> item = list[i];
                string checkMyKey = item[0];
                string TableKey2 = item[1];
                string Value2 = item[2];
                string TypeKey2 = item[3];
                FilterFileStr(ref checkMyKey);
					// Drops the first and last characters, so ids must be quoted and at least two
					// characters long.
					checkMyKey = checkMyKey.Substring(1, checkMyKey.Length-2);

                if (!reProgressDic.ContainsKey(checkMyKey))
                {
                    reProgressDic.Add(checkMyKey, string.Empty);
                }
                if (reProgressDic[checkMyKey].Length > 0)
                {
                    reProgressDic[checkMyKey] += ",";
                }
                reProgressDic[checkMyKey] += CouplingClassString(TypeKey2, TableKey2, Value2);

            }

            foreach(var pair in reProgressDic)
            {
                string class_Json = "{" + pair.Value + "}";
                FilterFileStr(ref class_Json);
                // as T gives null when the parsed object is not a T, and that null is stored under
                // the id.
                T temp  = JsonBaseImport.JsonFrom(class_Json, typeof(T)) as T;
                myClassDic.Add(pair.Key, temp);
            }


            return myClassDic;
        }

        /// <summary>
        /// Builds one T per data row, in file order.
        /// </summary>
        public List<T> ReadCsvFileToJsonList<T>(string fileName) where T : class
        {
            List<List<string>> list = ReadFileListStr(fileName);
            List<string> returnList = ProduceClassStr(list);
            List<T> jsonFileList = new List<T>();
            foreach (string str in returnList)
            {
                T temp_class = JsonBaseImport.JsonFrom(str, typeof(T)) as T;

                jsonFileList.Add(temp_class);
            }
            return jsonFileList;
        }
        public List<JsonData> ReadCsvFileToJsonDataList(string fileName)
        {
            List<List<string>> list = ReadFileListStr(fileName);
            List<string> returnList = ProduceClassStr(list);
            List<JsonData> jsonFileList = new List<JsonData>();
            foreach (string str in returnList)
            {
                LogUtils.DebugPrintf(string.Format("JsonUtils.FromJson({0})", str));

                JsonData temp_class = LitJson.JsonMapper.ToObject(str);
                LogUtils.Info(" content data: "+ temp_class);

                jsonFileList.Add(temp_class);
            }
            return jsonFileList;
        }

        /// <summary>
        /// Reads an array of integer arrays into nested lists, in order; each element is turned
        /// into text and passed to int.Parse, which throws on a non-integer. Example: [[1,2],[3]]
        /// gives {{1,2},{3}}.
        /// </summary>
        public List<List<int>> ConvertJsonDataToList(JsonData jsonData)
        {
            List<List<int>> ReturnList = new List<List<int>>();
            int count = jsonData.Count;
            for(int i = 0; i < count ; i ++ )
            {
                var item = jsonData[i];
                int item_count = item.Count;
                var tempList = new List<int>();
                for(int j = 0; j < item_count ; j ++ )
                {
                    tempList.Add(int.Parse(item[j].ToString()));
                }
                ReturnList.Add(tempList);
            }
            return ReturnList;
        }
    }
}
