/*
 * Defines the byte tags that mark node kinds in binary output, along with the JSON array node. The
 * array keeps its children in a list and implements the base node's index and key lookup, add,
 * remove, enumeration, text output and binary writing on that list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
    /// <summary>
    /// Each tag is written as a single byte before a node's data, so these numbers must stay the
    /// same for previously written data to read back.
    /// </summary>
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
    #region Array
    public class JSONArray : JSONNode, IEnumerable
    {
        private List<JSONNode> m_List = new List<JSONNode>();


        public JSONArray()
        {
        }

        /// <summary>
        /// An out-of-range read returns a lazy creator bound to this array instead of throwing. An
        /// out-of-range write appends, so an index of -1 or Count adds at the end.
        /// </summary>
        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_List.Count)
                    m_List.Add(value);
                else
                    m_List[aIndex] = value;
            }
        }

        /// <summary>
        /// Arrays ignore keys: a read gives a lazy creator and a write appends.
        /// </summary>
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
                return null;
            JSONNode tmp = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return tmp;
        }

        /// <summary>
        /// Removes the first matching entry and returns the given node, whether or not it was
        /// present.
        /// </summary>
        public override JSONNode Remove(JSONNode aNode)
        {
            m_List.Remove(aNode);
            return aNode;
        }

        public override IEnumerable<JSONNode> Childs
        {
            get
            {
                foreach (JSONNode N in m_List)
                    yield return N;
            }
        }


        public IEnumerator GetEnumerator()
        {
            foreach (JSONNode N in m_List)
                yield return N;
        }

        /// <summary>
        /// The string stays "[ " (length 2) until the first element is added, so the length check
        /// puts separators only between elements.
        /// </summary>
        public override string ToString()
        {
            string s = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (s.Length > 2)
                {
                    s += ", ";
                }
                s += N.ToString();
            }
            s += " ]";
            return s;
        }


        /// <summary>
        /// Each element goes on its own line, indented three spaces past the prefix. After the
        /// first element the string is longer than 3 characters, so a comma precedes each later
        /// element.
        /// </summary>
        public override string ToString(string aPrefix)
        {
            string s = "[ ";
            foreach (JSONNode N in m_List)
            {
                if (s.Length > 3)
                {
                    s += ", ";
                }
                s += "\n" + aPrefix + "   ";
                s += N.ToString(aPrefix + "   ");
            }
            s += "\n" + aPrefix + "]";
            return s;
        }

        /// <summary>
        /// Writes the Array tag byte, then the count as a 4-byte int, then each child recursively
        /// in list order.
        /// </summary>
        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            for (int i = 0; i < m_List.Count; i++)
            {
                m_List[i].Serialize(aWriter);
            }
        }
    }
    #endregion Array
}
