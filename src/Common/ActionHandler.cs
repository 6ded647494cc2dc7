/*
 * Keeps a lock-guarded list of ActionEntity objects and writes it to the binary stream as a count
 * followed by each entry, then reads it back the same way. The Actions getter returns the live
 * list itself, so a caller that iterates or changes it after the getter returns is outside the
 * lock. myInitActions is a separate public list that neither Serialize nor DeSerialize touches.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class ActionHandler : MySerializable
    {

        private List<ActionEntity> myActions = new List<ActionEntity>();
        private object ActionHandlerObject = new object();
        public List<ActionEntity> myInitActions = new List<ActionEntity>();

        public override SerializeType SerializeType
        {
            get
            {
                return SerializeType.None;
            }
        }

        public List<ActionEntity> Actions
        {
            get
            {
                lock (ActionHandlerObject)
                {
                    return myActions;
                }
            }
        }

        public void AddAction(ActionEntity action)
        {//添加
            lock (ActionHandlerObject)
            {
                myActions.Add(action);
            }
        }
        public void RemoveAction(ActionEntity action)
        {
            lock (ActionHandlerObject)
            {
                myActions.Remove(action);//移除
            }
        }

        public override void Serialize(MyBinaryWriter writer)
        {
            base.Serialize(writer);
            // The lock spans the count and the entries, so an add or remove in between cannot make
            // the written count disagree with the entries that follow.
            lock (ActionHandlerObject)
            {
                // Actions takes the same lock again, and C# locks are reentrant, so this nesting
                // does not deadlock.
                writer.Write(Actions.Count);
                foreach (ActionEntity action in Actions)
                {
                    writer.Write(action);
                }
            }
        }

        public override void DeSerialize(MyBinaryReader reader)
        {
            base.DeSerialize(reader);
            lock (ActionHandlerObject)
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    // An entry that is not an ActionEntity comes back null from the as cast and is
                    // still added.
                    ActionEntity action = reader.ReadSerializable() as ActionEntity;
                    AddAction(action);
                }
            }
        }

    }
}
