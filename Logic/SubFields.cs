/*
 * Holds the fields for one parameterised statement as four parallel lists of name, value, SQL type
 * name and size, all kept as strings. Add appends one entry to every list, and Count follows the
 * name list; accessors return an empty string for an index out of range. CreateSql reads only the
 * names, while SqlServerProvider.CreateParameter reads all four to build SqlParameters.
 */
using System;
using System.Collections;

namespace Logic
{
    public class SubFields
    {
        private int _Count = 0;
        private ArrayList _FieldName = new ArrayList();
        private ArrayList _FieldValue = new ArrayList();
        private ArrayList _FieldDBType = new ArrayList();
        private ArrayList _FieldSize = new ArrayList();

        public int Count
        {
            get { return _Count; }
        }

        public void Clear()
        {
            _FieldName.Clear();
            _FieldValue.Clear();
            _FieldDBType.Clear();
            _FieldSize.Clear();
            _Count = 0;
        }

        public string FieldName(int index)
        {
            if (index < 0)
            {
                return string.Empty;
            }
            else if (index >= _FieldName.Count)
            {
                return string.Empty;
            }
            // A stored null throws here in ToString rather than returning an empty string.
            return _FieldName[index].ToString();
        }

        public string FieldValue(int index)
        {
            if (index < 0)
            {
                return string.Empty;
            }
            else if (index >= _FieldValue.Count)
            {
                return string.Empty;
            }
            return _FieldValue[index].ToString();
        }

        public string FieldDBType(int index)
        {
            if (index < 0)
            {
                return string.Empty;
            }
            else if (index >= _FieldDBType.Count)
            {
                return string.Empty;
            }
            return _FieldDBType[index].ToString();
        }

        public string FieldSize(int index)
        {
            if (index < 0)
            {
                return string.Empty;
            }
            else if (index >= _FieldSize.Count)
            {
                return string.Empty;
            }
            return _FieldSize[index].ToString();
        }

        /// <summary>
        /// Size must be integer text, such as "50", or "0" for none, because CreateParameter
        /// converts it with Convert.ToInt32; type names map through StringToDbType.
        /// </summary>
        public void Add(string sFieldName, string sFieldValue, string sFieldDBType, string sFieldSize)
        {
            _FieldName.Add(sFieldName);
            _FieldValue.Add(sFieldValue);
            _FieldDBType.Add(sFieldDBType);
            _FieldSize.Add(sFieldSize);
            _Count = _FieldName.Count;
        }
    }
}
