/*
 * Turns JSON object text into typed objects by splitting the top-level members itself, rewriting
 * the members of fields tagged with NextParseAttribute, and handing the rest to
 * JsonUtils.FromJson. JsonFrom collects the tagged fields and uses ParseSubstring to cut the
 * object body into "key:value" pieces. It converts enum names to integers inline, holds back
 * Class, Dictionary and List values, and after the main deserialization sets each held-back field
 * by reflection, either by recursing into JsonFrom or by calling NextParse. NextParse builds a
 * List or Dictionary one element at a time through DoJsonSingleParse, which wraps a single value
 * as {"V":...} inside a JsonSingleParse holder. The file also holds a ten-slot list shape, plain
 * template data classes, and CharacterDbase, an integer store keyed by PropKey with binary
 * serialization.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;
using LitJson;

namespace Common
{

	/// <summary>
	/// Holder with two list fields; the constructor creates both through Activator, so neither K
	/// nor V is null after construction.
	/// </summary>
	[Serializable]
	public class JsonParseDic<T0, T1>
		where T0 : IList, new()
		where T1 : IList, new()
	{
		public T0 K;
		public T1 V;
		public JsonParseDic()
		{
			K = (T0)Activator.CreateInstance(typeof(T0));
			V = (T1)Activator.CreateInstance(typeof(T1));
		}
	}

	/// <summary>
	/// Wrapper that lets DoJsonSingleParse deserialize one bare value as the field V of an object;
	/// Get indexes into V and fails if V is null or the index is out of range.
	/// </summary>
	[Serializable]
	public class JsonSingleParse<T>
		where T : IList
	{
		public T V;
		public JsonSingleParse(){}

		public object Get(int index)
		{
			return V[index];
		}
	}


	/// <summary>
	/// Marks a field whose JSON value JsonFrom handles itself instead of passing it to JsonUtils.
	/// T0 is the enum, class, list element or dictionary key type, depending on ParseType. T1 is
	/// the dictionary value type and is null when the one-type constructor is used.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
	public class NextParseAttribute : Attribute
	{
		public NextParseType ParseType;

		public System.Type T0;

		public System.Type T1;


		/// <summary>
		/// Defaults to List; RoleTemplate.EquipGroup, tagged with typeof(List&lt;int&gt;),
		/// therefore becomes a List&lt;List&lt;int&gt;&gt; built by NextParse.
		/// </summary>
		public NextParseAttribute(System.Type t0, NextParseType Def = NextParseType.List)
		{
			T0 = t0;
			ParseType = Def;
			T1 = null;
		}

		public NextParseAttribute(System.Type t0, System.Type t1, NextParseType Def = NextParseType.Dictionary)
		{
			T0 = t0;
			T1 = t1;
			ParseType = Def;
		}
	}

	public abstract class JsonBaseImport {

		protected JsonBaseImport(){}



		/// <summary>
		/// Returns null when parsing fails or when the result is not a T.
		/// </summary>
		public static T JsonFrom<T>(string JsonStr) where T : class
		{
			return JsonFrom(JsonStr, typeof(T)) as T;
		}


		/// <summary>
		/// Jsonstr解析为指定类型MyType的类
		/// 因为没办法给Enum赋值，所以只好利用自定义Attribute的方式
		/// 来间接达到此目的。
		/// </summary>
		/// <returns>实例化的类</returns>
		public static object JsonFrom(string JsonStr,System.Type MyType)
		{
			// Null or empty input returns null silently; text that does not start with '{' after
			// trimming is logged as an error and returns null.
			if(JsonStr == null || JsonStr.Length <= 0)
			{
				return null;
			}
			JsonStr = JsonStr.Trim();
			if(!JsonStr.StartsWith("{"))
			{
				LogUtils.Error("非法Jsonstr：" + JsonStr);
				return null;
			}
			//获取所有成员定义，判断是否含有NextParseAttribute标记
			FieldInfo[] fileds = MyType.GetFields();
			Dictionary<string, NextParseAttribute> dic = new Dictionary<string, NextParseAttribute>();
			Dictionary<string, string> needParses = new Dictionary<string, string>();
			foreach(FieldInfo item in fileds)
			{
				object[] objs = item.GetCustomAttributes(typeof(NextParseAttribute), true);
				if(objs != null && objs.Length > 0)
				{
					NextParseAttribute na = (NextParseAttribute)objs[0];
					dic.Add(item.Name, na);
				}
			}

			// Strips the outer braces, e.g. "{\"a\":1}" becomes "\"a\":1"; "{}" becomes empty, the
			// loop never runs, and FromJson receives "{}".
			string KeyStr = JsonStr.Substring(1,JsonStr.Length-2);

			string SubStr;

			int Start = 0;

			//替换enum
			string jsonstr = string.Empty;
			while(ParseSubstring(KeyStr, out SubStr, ref Start))
			{
				// The first colon separates the quoted key from the raw value text; KeyClear is
				// the key without its quotes, used to match field names.
				int index = SubStr.IndexOf(":");
				string key = SubStr.Substring(0,index);
				string currValue = SubStr.Substring(index+1);

				string KeyClear = key.Substring(1, key.Length-2);

				if(dic.ContainsKey(KeyClear))
				{
					// The enum value must be a quoted name; the quotes are stripped and the name
					// is written back as its integer, e.g. a member whose value is 3 gives
					// "key":3. An undefined name throws out of JsonFrom, because this loop is
					// outside any try.
					if(dic[KeyClear].ParseType == NextParseType.Enum)//是Emun
					{
						if(jsonstr.Length > 0)
						{
							jsonstr += ",";
						}
						jsonstr += string.Format("{0}:{1}", key, (int)Enum.Parse(dic[KeyClear].T0, currValue.Substring(1, currValue.Length-2)));
					}
					else
					{
						// Held-back values are kept as raw text and left out of the string given
						// to JsonUtils. A repeated tagged key makes Add throw.
						needParses.Add(KeyClear, currValue);
					}
				}
				else//剩下的Json数据
				{
					if(jsonstr.Length > 0)
					{
						jsonstr += ",";
					}
					jsonstr += string.Format("{0}:{1}", key, currValue);
				}
			}
			object myobj = null;
			try
			{
				// If FromJson throws, the failure is logged and myobj stays null; every later
				// SetValue on the null object then throws, is caught and is logged, and null is
				// returned.
				myobj = JsonUtils.FromJson("{"+jsonstr+"}", MyType);
			}
			catch
			{
				LogUtils.DebugPrintf("解析失败：" +jsonstr, PrintfColor.Red);
			}
		


			// Tagged fields that are absent from the JSON, and Enum fields, which never enter
			// needParses, are skipped. Each field has its own try, so one bad value does not stop
			// the others.
			foreach(var item in dic)
			{
				if(!needParses.ContainsKey(item.Key))
				{
					continue;
				}
				try
				{
					switch(item.Value.ParseType)
					{
					case NextParseType.Class:
						MyType.GetField(item.Key).SetValue(myobj, JsonFrom(needParses[item.Key], item.Value.T0));
						break;
					case NextParseType.Dictionary:
					MyType.GetField(item.Key).SetValue(myobj, NextParse(needParses[item.Key], item.Value.T0, item.Value.T1));
						break;
					case NextParseType.List:
					MyType.GetField(item.Key).SetValue(myobj, NextParse(needParses[item.Key], item.Value.T0));
						break;
					}
				}catch
				{
					LogUtils.DebugPrintf("解析失败：" + needParses[item.Key], PrintfColor.Red);
				}
			}

			return myobj;
		}



		/// <summary>
		/// Finds the next top-level member starting at Start, tracking [ and { depth outside
		/// strings and backslash escapes inside them. Trace for "\"a\":1,\"b\":[2,3]": the first
		/// call stops at the comma at index 5 and gives "\"a\":1" with Start 6. The second call
		/// skips the comma inside the brackets and runs to the end, giving "\"b\":[2,3]" with Start
		/// set to the length. The third call returns false.
		/// </summary>
		private static bool ParseSubstring(string Jsonstr, out string SubStr, ref int Start)
		{
			SubStr = string.Empty;
			int StrLen = 0;
			int Level = 0;
			bool InStr = false;
			bool Escape = false;


			for(int i=Start; i< Jsonstr.Length; i++)
			{
				StrLen ++ ;
				// The end check runs before the string and comma handling, so the final character
				// always ends up in the last piece, whatever it is.
				if(i>= Jsonstr.Length - 1)
				{
					SubStr = Jsonstr.Substring(Start, StrLen);
					Start = Jsonstr.Length;
					return true;
				}
				if(InStr)
				{
					if(Escape) Escape = false;
					else if(Jsonstr[i] == '\\') Escape = true;
					else if(Jsonstr[i] == '"') InStr = false;
					continue;
				}
				if(Jsonstr[i] == '"')
				{
					InStr = true;
					continue;
				}
				if(Jsonstr[i] == ',' && Level == 0)
				{
					// Excludes the comma from the piece; Start moves past it.
					StrLen --;
					SubStr = Jsonstr.Substring(Start, StrLen);
					Start = i+1;
					return true;
				}

				if(Jsonstr[i] == '[' ||Jsonstr[i] == '{')
				{
					Level ++;
				}
				if(Jsonstr[i] == ']' ||Jsonstr[i] == '}')
				{
					Level --;
				}
			}
			return false;
		}



		/// <summary>
		/// Builds a List&lt;T0&gt; by reflection from "[...]" text, adding each top-level element
		/// converted by DoJsonSingleParse. For example, "[[1,2],[3]]" with T0 List&lt;int&gt; gives
		/// two lists. An empty string reaches the StartsWith check and is logged as invalid.
		/// </summary>
		private static object NextParse(string Jsonstr, System.Type T0)
		{
			if(Jsonstr == null || Jsonstr.Length < 0)
			{
				return null;
			}
			if(!Jsonstr.StartsWith("["))
			{
				LogUtils.Error("非法Jsonstr：" + Jsonstr);
				return null;
			}

			Type ListGen = typeof(List<>);
			ListGen = ListGen.MakeGenericType(T0);
			var key = Activator.CreateInstance(ListGen);
			MethodInfo addmethod = ListGen.GetMethod("Add",BindingFlags.Public | BindingFlags.Instance);



			string SubStr;
			string MyKeyStr = Jsonstr.Substring(1,Jsonstr.Length-2);
			int Start = 0;
			while(ParseSubstring(MyKeyStr, out SubStr, ref Start))
			{
				addmethod.Invoke(key, new object[] {DoJsonSingleParse(T0, SubStr)});
			}

			return key;
		}

		/// <summary>
		/// If T is itself a list type, the text is wrapped as {"V":str} and V is returned directly.
		/// Otherwise it is wrapped as {"V":[str]} into a List&lt;T&gt;, or a List&lt;string&gt; for
		/// enums, and element 0 is taken; enums are then parsed from that string by name. Example:
		/// T int and "5" give {"V":[5]}, then List&lt;int&gt;{5}, then 5.
		/// </summary>
		private static object DoJsonSingleParse(System.Type T, string str)
		{
			Type T2;
			bool Item = false;

			//类型是一个List
			if(typeof(IList).IsAssignableFrom(T))
			{
				T2 = T;
			}
			else
			{
				T2 = typeof(List<>);
				//枚举类型
				if(TypeD.IsEnumType(T)){
					T2 = T2.MakeGenericType(typeof(string));
				}else{
					T2 = T2.MakeGenericType(T);
				}
				Item = true;
			}
			Type T3 =typeof(JsonSingleParse<>);
			T3 = T3.MakeGenericType(T2);

			object obj = null;
	
			string JsonStr = Item ? "{" + string.Format("\"V\":[{0}]", str) + "}" : "{" + string.Format("\"V\":{0}", str) + "}";
			try
			{
				obj = JsonUtils.FromJson(JsonStr, T3);
			}
			catch 
			{
				LogUtils.DebugPrintf(string.Format("解析失败{0}：{1}", JsonStr, T3), PrintfColor.Red);
			}

			// When FromJson has failed, obj is null and reading the instance field V throws out of
			// this method.
			object V = T3.GetField("V").GetValue(obj);
			if(!Item)
				return V;

			//取List第一条数据
			MethodInfo method = T3.GetMethod("Get", BindingFlags.Instance | BindingFlags.Public);
			V = method.Invoke(obj, new object[]{0});
			if(!TypeD.IsEnumType(T))
			{
				return V;
			}
			return Enum.Parse(T, V.ToString());
		}

		/// <summary>
		/// Builds a Dictionary&lt;T0,T1&gt; from "{...}" text, splitting each member at its first
		/// colon. The key text keeps its quotes, so DoJsonSingleParse converts the key from a JSON
		/// string. A repeated key makes the reflected Add throw.
		/// </summary>
		private static object NextParse(string Jsonstr,System.Type T0, System.Type T1)
		{
			if(Jsonstr == null || Jsonstr.Length < 0)
			{
				return null;
			}
			if(!Jsonstr.StartsWith("{"))
			{
				LogUtils.Error("非法Jsonstr：" + Jsonstr);
				return null;
			}


			Type DictGen = typeof(Dictionary<,>);
			DictGen = DictGen.MakeGenericType(T0, T1);
			var key = Activator.CreateInstance(DictGen);
			MethodInfo addmethod = DictGen.GetMethod("Add",BindingFlags.Public | BindingFlags.Instance);



			string KeyStr;
			string MyKeyStr = Jsonstr.Substring(1,Jsonstr.Length-2);
			int Start = 0;
			while(ParseSubstring(MyKeyStr, out KeyStr, ref Start))
			{
				int index = KeyStr.IndexOf(":");
				string k = KeyStr.Substring(0,index);
				string v = KeyStr.Substring(index+1);
				addmethod.Invoke(key, new object[] {DoJsonSingleParse(T0, k), DoJsonSingleParse(T1, v)});
			}

			return key;
		}

		/// <summary>
		/// Typed wrapper; returns null if the result is null or not a Dictionary&lt;T0,T1&gt;.
		/// </summary>
		public static Dictionary<T0, T1> NextParse<T0, T1>(string Jsonstr)
		{
			return NextParse(Jsonstr, typeof(T0), typeof(T1)) as Dictionary<T0, T1>;
		}

		/// <summary>
		/// Typed wrapper; returns null if the result is null or not a List&lt;T&gt;.
		/// </summary>
		public static List<T> NextParse<T>(string Jsonstr)
		{
			return NextParse(Jsonstr, typeof(T)) as List<T>;
		}

	
	}

	/// <summary>
	/// Fixed slots X0 to X9 filled from JSON fields and exposed as a list, with CanAdd letting
	/// subclasses filter entries.
	/// </summary>
	[Serializable]
	public class JsonListX2<T>
	{
		public T X0;
		public T X1;
		public T X2;
		public T X3;
		public T X4;
		public T X5;
		public T X6;
		public T X7;
		public T X8;
		public T X9;


		private List<T> myJsonProps;

		public JsonListX2(){}

		public virtual bool CanAdd(T My)
		{
			return true;
		}

		public int Count
		{
			get
			{
				return MyJsonProps.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			foreach(T i in MyJsonProps)
			{
				yield return i;
			}
		}

		public T this[int index]
		{
			get
			{
				return MyJsonProps[index];
			}
		}

		public List<T> MyJsonProps
		{
			get
			{
				// The list is built once on first access and cached, so later changes to the slots
				// are not seen. Null slots are skipped and indices shift: with only X0 and X2 set,
				// Count is 2 and this[1] is X2.
				if(myJsonProps != null)return myJsonProps;

				myJsonProps = new List<T>();
				if(X0 != null && CanAdd(X0))myJsonProps.Add(X0);
				if(X1 != null && CanAdd(X1))myJsonProps.Add(X1);
				if(X2 != null && CanAdd(X2))myJsonProps.Add(X2);
				if(X3 != null && CanAdd(X3))myJsonProps.Add(X3);
				if(X4 != null && CanAdd(X4))myJsonProps.Add(X4);
				if(X5 != null && CanAdd(X5))myJsonProps.Add(X5);
				if(X6 != null && CanAdd(X6))myJsonProps.Add(X6);
				if(X7 != null && CanAdd(X7))myJsonProps.Add(X7);
				if(X8 != null && CanAdd(X8))myJsonProps.Add(X8);
				if(X9 != null && CanAdd(X9))myJsonProps.Add(X9);
				return myJsonProps;
			}
		}

		/// <summary>
		/// Returns the cached list itself, so changes made through it show up in Count and the
		/// indexer.
		/// </summary>
		public static implicit operator List<T>(JsonListX2<T> My)
		{
			return My.MyJsonProps;
		}

	}

	[Serializable]
	public class JsonProps : JsonListX2<List<int>>
	{
		public JsonProps(){}

		/// <summary>
		/// Drops empty lists; null slots never reach this method because of the null check in
		/// MyJsonProps.
		/// </summary>
		public override bool CanAdd(List<int> My)
		{
			return My.Count > 0;
		}

	}


	#region  定制模本


	[Serializable]
	public class WeaponSkillTemplate
	{
		public int SkillId;
		public WeaponSkillTemplate(){}
	}

	[Serializable]
	public class EquipTypeTemplate
	{
		public int Id;
		public int Range_min;
		public int Range_max;
		public int Range_type;
		public int Icon;
		public string Name;
		public int Statement;
		public int BonusType;
		public float CV;
		public string Prefix;
		public int AntiSub;
		public string FireEffect;
		public string BreakEffect;
		public string NoBreakEffect;
		public string Sound;
		public bool Airattack;//飞机

		public EquipTypeTemplate()
		{

		}

		/// <summary>
		/// AntiSub codes 1 to 5 each select one category; any other value, such as 0, makes all
		/// five checks false.
		/// </summary>
		public bool IsAntiSub()
		{
			return AntiSub == 1;
		}

		public bool IsService()
		{
			return AntiSub == 2;
		}

		public bool IsSupply()
		{
			return AntiSub == 3;
		}

		public bool IsTorpedo()
		{
			return AntiSub == 4;
		}

		public bool IsSelfsave()
		{
			return AntiSub == 5;
		}

	}

	[Serializable]
	public class RoleTemplate
	{
		public int ClassID;
		public string Name;
		public int Model;
		public int Icon;
		public int Rtype;
		public int Hp;
		public int Hitrate;
		public int Dodge;
		public int Defend;
		public int Load;
		public int Ammo;
		/// <summary>
		/// Only this field goes through NextParse; the other fields, including the enum-typed ones,
		/// are passed to JsonUtils.FromJson unchanged.
		/// </summary>
		[NextParseAttribute(typeof(List<int>), NextParseType.List)]
		public List<List<int>> EquipGroup;
		public int Exp;
		public List<int> AiIndex;
		public int FuelCost;
		public List<int> SkillIds;
		public int Price;
		public int MainChapter;
		public List<int> Similar;
		public MyRoleRare Rare;
		public bool HandBook;
		public string AccessWay;
		public string RoleDescription;
		public MyRoleNation Nation;

		public RoleTemplate(){}
	}

	[Serializable]
	public class RoleTypeTemplate
	{
		public int ClassID;
		public string Name;
		public int Move;
		public int Bays;
		public int Hitrate;
		public int Dodge;
		public int Cannon;
		public int Fish;
		public int Carrier;
		public int Depth;
		public int Sub;
		public int Aicost;
		public MoveType MoveType;
		public TeamType MyTeamtype;
		public string DeadEffect;
		public string DeadSound;
		public string MoveSound;

		public RoleTypeTemplate(){}
	}

	[Serializable]
	public class RoleLevelTemplate
	{
		public int Level;
		public int NeedExp;

		public RoleLevelTemplate(){}
	}

	[Serializable]
	public class EnumStringTemplate
	{
		public int ClassID;
		public string EnumType;
		public string Enum;
		public string EnumName;
		public string EnumExplain;

		public EnumStringTemplate(){}
	}

	[Serializable]
	public class CsvArg
	{
		public int i1;
		public int i2;
		public int i3;
		public int i4;
		public int i5;


		public float f1;
		public float f2;
		public float f3;
		public float f4;
		public float f5;

		public string s1;
		public string s2;
		public string s3;
		public string s4;
		public string s5;

		public CsvArg(){}
	}


	#endregion


	#region  公共

	public class InitArg
	{
		public InitArg(){}
	}

	[Serializable]
	public class PropertyTemplate
	{
		public int ClassID;
		public string Name;
		public int Icon;
		public int InitScript;
		public PropertyTemplate(){}

		/// <summary>
		/// MemberwiseClone copies the fields shallowly; a subclass instance such as ItemTemplate
		/// stays a subclass instance in the clone.
		/// </summary>
		public PropertyTemplate Clone()
		{
			return MemberwiseClone() as PropertyTemplate;
		}

		public PropertyTemplate BasicTemplate
		{
			get
			{
				// Looked up on every access by ClassID; the result is whatever PropertyD returns
				// for that id.
				return PropertyD.Instance.GetPropertyTemplate(ClassID);
			}
		}


	}

	[Serializable]
	public class PropertyArg
	{
		public int MaxAmount;
		public int Durability;
		public PropertyArg(){}
	}

	[Serializable]
	public class ItemApplyArg
	{
		public ItemApplyArg(){}
	}

	[Serializable]
	public class ItemCDArg
	{
		public int GroupID;
		public float Cooldown;
		public float CommonCD;
		public ItemCDArg(){}
	}

	[Serializable]
	public class ItemTemplate:PropertyTemplate
	{
		public int ApplyScript;

		public string Description;
		public string Access;
		public bool ShowStore;
		public ItemTemplate(){}
	}

	public class PropTemplate
	{
		public int PropID;
		public string Desc;
		public string TriggerScript;
		public string ApplyScript;
		public PropKey Key;
		public ApplyTarget Target;
		public PropApplyType ApplyType;
		public int TriggerPro;
		public int Leader;
		public int Tolerance;
		public int MaxLevel;
		public PropTemplate(){}
	}

	public class SkillTemplate
	{
		public int SkillID;
		public string Name;
		public List<int> PropList;
		public SkillTemplate(){}
	}

	public class BuffTemplate
	{
		public int BuffID;
		public string Icon;
		public string Name;
		public List<int> PropList;
		public int Duration;
		public float RemoveRate;
		public BuffTemplate(){}
	}

	public class CharacterDbase : MySerializable
	{

		/// <summary>
		/// Absent keys read as 0 through Query and the indexer, so a stored 0 and a missing key
		/// look the same.
		/// </summary>
		public Dictionary<PropKey, int> MyDbase = new Dictionary<PropKey, int>();

		public CharacterDbase(){}
		public override SerializeType SerializeType { get { return global::Common.SerializeType.CharacterDbase; } }


		public int this[PropKey Key]
		{
			get
			{
				return Query(Key);
			}
			set
			{
				Set(Key, value);
			}
		}

		/// <summary>
		/// Adds V to the current value, or stores V if the key is absent, and returns the new
		/// total; e.g. 5 then AddEx(key, 3) returns 8.
		/// </summary>
		public int AddEx(PropKey key, int V)
		{
			if(MyDbase.ContainsKey(key))
				MyDbase[key]+=V;
			else
				MyDbase.Add(key, V);
			return MyDbase[key];
		}
		public void  Set(PropKey key, int V)
		{
			if(MyDbase.ContainsKey(key))
				MyDbase[key] = V;
			else
				MyDbase.Add(key, V);
		}

		public int  Query(PropKey key)
		{
			if(MyDbase.ContainsKey(key))
				return MyDbase[key];
			return 0;
		}

		public void Delete(PropKey key)
		{
			if(MyDbase.ContainsKey(key))
				MyDbase.Remove(key);
		}

		/// <summary>
		/// Writes the base data, then the entry count, then each key as an int followed by its
		/// value, in dictionary order; DeSerialize must read in the same order.
		/// </summary>
		public override void Serialize (MyBinaryWriter writer)
		{
			base.Serialize (writer);

			writer.Write(MyDbase.Count);
			foreach(var i in MyDbase)
			{
				writer.Write((int)i.Key);
				writer.Write(i.Value);
			}
		}


		public override void DeSerialize (MyBinaryReader reader)
		{
			base.DeSerialize (reader);
			// Replaces the dictionary, so entries held before reading are discarded; a repeated
			// key in the stream makes Add throw.
			MyDbase = new Dictionary<PropKey, int>();
			var count = reader.ReadInt32();
			int index = 0;
			int key;
			int Value;
			for(; index < count; index++)
			{
				key = reader.ReadInt32();
				Value = reader.ReadInt32();
				MyDbase.Add((PropKey)key, Value);
			}
		}

		public override string ToString()
		{
			string retValue = string.Empty;
			foreach(var i in MyDbase)
			{
				if(retValue.Length > 0)
				{
					retValue += ",\n";
				}
				// Each entry is written as the key name right-aligned to width 4 (longer names are
				// not cut), then " : " and the value, with entries joined by ",\n"; an empty store
				// gives an empty string.
				retValue += string.Format("{0, 4} : {1}", i.Key.ToString(), i.Value);
			}
			return retValue;
		}
	}
	#endregion
}
