/*
 * Binary serialization for objects derived from MySerializable. Each object is written as one type
 * byte followed by whatever its own Serialize writes. On reading, the byte picks the class through
 * CreateObject, and that instance's DeSerialize reads the rest, so both methods of a class must
 * handle the same fields in the same order. A type byte of 0 stands for a null object on both
 * sides. MyBinaryWriter and MyBinaryReader add matching formats for Vector3, Quaternion, int lists
 * and Mixed values.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    #region 可序列化结构

    public abstract class MySerializable
    {
        /// <summary>
        /// Subclasses override this to return their tag. Keeping the base None makes
        /// GetSerializeType log an error.
        /// </summary>
        public virtual SerializeType SerializeType
        {
            get { return SerializeType.None; }
        }
        /// <summary>
        /// Empty by default, so a subclass that keeps the defaults is written as its type byte
        /// only.
        /// </summary>
        public virtual void Serialize(MyBinaryWriter writer)
        {

        }
        public virtual void DeSerialize(MyBinaryReader reader)
        {

        }
    }
    #endregion
    public class SerializeUtils
    {
        /// <summary>
        /// 工厂用于构建对象
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static MySerializable CreateObject(byte type)
        {
            // Known tags are built directly; others fall back to reflection by name.
            switch ((SerializeType)type)
            {
                case SerializeType.None:
                    return null;
                case SerializeType.Player:
                    return new Player();
                default:
                    // For a byte with no enum member, ToString gives its digits rather than a
                    // name.
                    string typeName = ((SerializeType)type).ToString();
                    LogUtils.DebugPrintf(string.Format("序列化对象类型{0}未定义", typeName), PrintfColor.Yellow);
                    LogUtils.Warn(string.Format("序列化对象类型{0}未定义", typeName));
                    // Type.GetType with a namespace-qualified name and no assembly searches only
                    // the calling assembly and the core library. The class must therefore be in
                    // namespace Common in one of those.
                    Type biuldType = Type.GetType("Common." + typeName);
                    if (biuldType == null)
                    {
                        LogUtils.Error(string.Format("序列化对象类型{0}未定义", typeName));
                        return null;
                    }
                    var ret = System.Activator.CreateInstance(biuldType);
                    // A type that is found but does not derive from MySerializable yields null
                    // through the as cast.
                    return ret as MySerializable;
            }
        }
        /// <summary>
        /// 查询枚举类型
        /// </summary>
        public static byte GetSerializeType(MySerializable obj)
        {
            if (obj == null)
            {
                // Zero is the null marker that ReadSerializable checks first.
                return 0;
            }
            if (obj.SerializeType == SerializeType.None)
            {
                LogUtils.Error(string.Format("序列化对象类型{0}未定义", obj.GetType()));
            }
            // A tag of None is still returned and written after the error is logged.
            return (byte)obj.SerializeType;
        }
        /// <summary>
        /// 序列化
        /// </summary>
        public static byte[] Serialize(MySerializable obj)
        {
            MemoryStream stream = null;
            MyBinaryWriter writer = null;
            byte[] buffer = null;
            try
            {
                stream = new MemoryStream();
                writer = new MyBinaryWriter(stream);
                writer.Write(obj);
                // Copies the written bytes into an exactly sized array. If writing throws, the
                // error is logged and null is returned.
                buffer = new byte[stream.Length];
                Array.Copy(stream.ToArray(), buffer, stream.Length);
            }
            catch (Exception ex)
            {
                LogUtils.Error(ex);
            }
            finally
            {
                writer.Close();
                stream.Close();
            }
            return buffer;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public static MySerializable Deserialize(byte[] buffer)
        {
            // Reads the whole array as one object.
            return Deserialize(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        public static MySerializable Deserialize(byte[] buffer, int index, int count)
        {
            MySerializable ret = null;
            MemoryStream stream = null;
            MyBinaryReader reader = null;
            try
            {
                // The stream covers only count bytes starting at index, so one object can be read
                // from a slice of a larger buffer; bytes after the object are ignored.
                stream = new MemoryStream(buffer, index, count);
                reader = new MyBinaryReader(stream);
                // On failure the exception is logged and null is returned, the same result as a
                // null tag.
                ret = reader.ReadSerializable();
            }
            catch (Exception ex)
            {
                LogUtils.Error(ex);
            }
            finally
            {
                reader.Close();
                stream.Close();
            }
            return ret;
        }
    }
    public class MyBinaryWriter : BinaryWriter
    {
        public MyBinaryWriter() { }
        public MyBinaryWriter(Stream stream) : base(stream) { }
        public MyBinaryWriter(Stream stream, Encoding encoding) : base(stream, encoding) { }
        /// <summary>
        /// 序列化自定义的Vector3
        /// </summary>
        public void Write(Vector3 vect)
        {
            // Three 4-byte floats, x then y then z, in the order ReadVector3 expects.
            Write(vect.x);
            Write(vect.y);
            Write(vect.z);
        }
        /// <summary>
        /// 序列化自定义的Quat
        /// </summary>
        public void Write(Quaternion quat)
        {
            // w is written first, matching ReadQuaternion, for 16 bytes in all.
            Write(quat.w);
            Write(quat.x);
            Write(quat.y);
            Write(quat.z);
        }
        ///////////////////////List序列化/////////////////////
        public void Write(List<int> list)
        {
            // A count prefix, then each element as a 4-byte int; [7, 8] takes 12 bytes.
            Write(list.Count);
            foreach (var i in list)
            {
                this.Write(i);
            }
        }
        /// <summary>
        /// Each inner list gets its own count, so [[1,2],[3]] becomes 2, 2, 1, 2, 1, 3: six ints,
        /// 24 bytes.
        /// </summary>
        public void Write(List<List<int>> list)
        {
            Write(list.Count);
            foreach (var i in list)
            {
                this.Write(i);
            }
        }
        ///////////////////////Mixed序列化/////////////////////
        public void WriteMixed(Mixed value)
        {
            // Stored as the value's text in BinaryWriter's length-prefixed string format, which
            // ReadMixed parses back.
            Write(value.ToString());
        }
        ////////////////////////自定义序列化写入/////////////////////
        public void Write(MySerializable obj)
        {
            // Nested objects use this too, so a field holding another MySerializable gets its own
            // tag byte, and a null costs a single 0 byte.
            byte type = SerializeUtils.GetSerializeType(obj);
            Write(type);
            if (obj != null)
            {
                obj.Serialize(this);
            }
        }
    }
    public class MyBinaryReader : BinaryReader
    {
        public MyBinaryReader(Stream stream) : base(stream) { }
        public MyBinaryReader(Stream stream, Encoding encoding) : base(stream, encoding) { }
        /// <summary>
        /// 反序列化Mixed
        /// </summary>
        public Mixed ReadMixed()
        {
            string mixedStr = ReadString();
            return Mixed.ResolveMixed(mixedStr);
        }
        /// <summary>
        /// 反序列化自定义对象
        /// </summary>
        public MySerializable ReadSerializable()
        {
            // The tag byte is read before anything else; 0 ends the object as null without reading
            // further.
            byte type = ReadByte();
            if (type == 0)
            {
                return null;
            }
            // An unknown tag gives null, and DeSerialize is then skipped.
            MySerializable obj = SerializeUtils.CreateObject(type);
            if (obj != null)
            {
                obj.DeSerialize(this);
            }
            return obj;
        }
        ////////////////////////////////List反序列化/////////////////
        public List<int> ReadListInt()
        {
            // Mirrors Write(List<int>): a count, then that many 4-byte ints.
            int count = ReadInt32();
            List<int> ret = new List<int>();
            for (int i = 0; i < count; i++)
            {
                ret.Add(ReadInt32());
            }
            return ret;
        }
        public List<List<int>> ReadListX2Int()
        {
            // An outer count, then one ReadListInt per inner list.
            int count = ReadInt32();
            List<List<int>> ret = new List<List<int>>();
            for (int i = 0; i < count; i++)
            {
                ret.Add(ReadListInt());
            }
            return ret;
        }
        ///////////////////////////反序列化自定义的Vector3/////////////////
        public Vector3 ReadVector3()
        {
            Vector3 ret = new Vector3();
            ret.x = ReadSingle();
            ret.y = ReadSingle();
            ret.z = ReadSingle();
            return ret;
        }
        ///////////////////////////反序列化自定义的Quaternion/////////////////
        public Quaternion ReadQuaternion()
        {
            Quaternion ret = new Quaternion();
            // Components are read in w, x, y, z order to match Write(Quaternion).
            ret.w = ReadSingle();
            ret.x = ReadSingle();
            ret.y = ReadSingle();
            ret.z = ReadSingle();
            return ret;
        }
    }
}
