/*
 * Defines the serializable base for actions, plus several empty serializable classes. ActionEntity
 * holds an action's type, cookie, timing and an optional follow-up EndAction. It writes a subset
 * of these fields to a binary stream and reads them back in the same order. Subclasses override
 * Start, End, CanDo and IgnoreSuperArmor to add behaviour; the base versions only record times or
 * return fixed answers.
 */
using System;

namespace Common {
	[Serializable]
	public abstract class ActionEntity : MySerializable
    {
        public ActionHandler Handler;

        public bool Ended = false;
        public string memo = string.Empty;
        public MyActionType ActionType;
        public int Cookie = 0;
        public long StartTime = 0;
        public int SkillId = -1;

        public ActionEntity EndAction;
        public bool EndActionWhileBreak = false;
        public float DelayStart = 0;

        public int EndSkillAction = 0;

        /// <summary>
        /// Writes Cookie, ActionType as an int, StartTime, DelayStart, EndAction and
        /// EndActionWhileBreak; Handler, Ended, memo, SkillId and EndSkillAction are not written
        /// and keep their defaults after reading.
        /// </summary>
        public override void Serialize(MyBinaryWriter writer)
        {
            writer.Write(Cookie);
            writer.Write((int)ActionType);
            writer.Write(StartTime);
            writer.Write(DelayStart);
            writer.Write((MySerializable)EndAction);
            writer.Write(EndActionWhileBreak);
		}

        /// <summary>
        /// Must read fields in exactly the order Serialize writes them; any reordering shifts every
        /// later value in the stream.
        /// </summary>
        public override void DeSerialize(MyBinaryReader reader)
        {
            Cookie = reader.ReadInt32();
            ActionType = (MyActionType)reader.ReadInt32();
            StartTime = reader.ReadInt64();
            DelayStart = reader.ReadSingle();
            // A stored object that is not an ActionEntity becomes null here rather than throwing.
            EndAction = reader.ReadSerializable() as ActionEntity;
            EndActionWhileBreak = reader.ReadBoolean();
        }

        public virtual void Start()
        {
            StartTime = TimeManager.Instance.GetTime();
		}
        
        public virtual void End(bool isBreak)
        {
            Ended = true;
        }

        public virtual bool CanDo(ClientLogic.Role Source, ClientLogic.Role Target)
        {
            return true;
        }

        public ActionEntity Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the same Handler and EndAction
            // objects as the original.
            return (ActionEntity)MemberwiseClone();
        }

        public virtual bool IgnoreSuperArmor()
        {
            return false;
        }
    }

    [Serializable]
    public class MoveActionEntity
    {
    }

    [Serializable]
    public class SkillActionEntity
    {
    }

    [Serializable]
    public class StatusActionEntity
    {
    }

    [Serializable]
    public class StatusActionProp
    {
    }

    [Serializable]
    public class FreezeActionEntity
    {
    }

    [System.Serializable]
    public class TimedActionEntity
    {
    }
}
