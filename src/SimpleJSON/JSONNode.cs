/*
 * The base node of SimpleJSON that JSONArray overrides: a node with no children, no text and no
 * binary form. JSONLazyCreator is what an array answers for a missing index: writing into it puts
 * a new array holding the value into the parent, and later writes go into that array.
 */
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
    public class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }

        public virtual JSONNode this[string aKey] { get { return null; } set { } }

        public virtual int Count { get { return 0; } }

        public virtual void Add(string aKey, JSONNode aItem)
        {
        }

        public virtual JSONNode Remove(int aIndex)
        {
            return null;
        }

        public virtual JSONNode Remove(JSONNode aNode)
        {
            return aNode;
        }

        public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

        public override string ToString()
        {
            return "JSONNode";
        }

        public virtual string ToString(string aPrefix)
        {
            return "JSONNode";
        }

        public virtual void Serialize(BinaryWriter aWriter)
        {
        }
    }

    public class JSONLazyCreator : JSONNode
    {
        JSONNode m_Node;
        JSONArray m_Array;

        public JSONLazyCreator(JSONNode aNode)
        {
            m_Node = aNode;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { Add(null, value); }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            if (m_Array == null)
            {
                m_Array = new JSONArray();
                m_Node.Add(null, m_Array);
            }
            m_Array.Add(aKey, aItem);
        }

        public override string ToString()
        {
            return "";
        }

        public override string ToString(string aPrefix)
        {
            return "";
        }
    }
}
