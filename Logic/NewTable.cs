/*
 * Queues table operations for SqlServerProvider.ExecuteSql(NewTable), which runs them in order
 * inside one transaction. Each entry is stored across four parallel lists (action, table name or
 * raw SQL, field body, where text), and Count follows the action list. Accessors return null for
 * an index outside a list rather than throwing.
 */
using System;
using System.Collections;

namespace Logic
{
    public class NewTable
    {
        private ArrayList _Action = new ArrayList();
        private ArrayList _TableName = new ArrayList();
        private ArrayList _FieldBody = new ArrayList();
        private ArrayList _Where = new ArrayList();
        private int _Count;

        public int Count
        {
            get { return _Count; }
        }
        
        public object Action(int index)
        {
            if (index < 0)
            {
                return null;
            }
            else if (index >= _Action.Count)
            {
                return null;
            }
            return _Action[index]; 
        }
        public object TableName(int index)
        {
            if (index < 0)
            {
                return null;
            }
            else if (index >= _TableName.Count)
            {
                return null;
            }
            return _TableName[index];
        }
        public object FieldBody(int index)
        {
            if (index < 0)
            {
                return null;
            }
            else if (index >= _FieldBody.Count)
            {
                return null;
            }
            return _FieldBody[index];
        }
        public object Where(int index)
        {
            if (index < 0)
            {
                return null;
            }
            else if (index >= _Where.Count)
            {
                return null;
            }
            return _Where[index];
        }
        public void Clear()
        {
            this._Action.Clear();
            this._TableName.Clear();
            this._FieldBody.Clear();
            this._Where.Clear();
            this._Count = 0;
        }

        /// <summary>
        /// Every Add appends to all four lists, which keeps them the same length so that one index
        /// reads one entry.
        /// </summary>
        public void Add(HandleType sAction, object sTableName, object sFieldBody, object sWhere)
        {
            this._Action.Add(sAction);
            this._TableName.Add(sTableName);
            this._FieldBody.Add(sFieldBody);
            this._Where.Add(sWhere);
            this._Count = _Action.Count;           
        }
        /// <summary>
        /// A SubFields body resolves to this overload, and the provider then builds parameters from
        /// it.
        /// </summary>
        public void Add(HandleType sAction, object sTableName, SubFields sFieldBody, object sWhere)
        {
            this._Action.Add(sAction);
            this._TableName.Add(sTableName);
            this._FieldBody.Add(sFieldBody);
            this._Where.Add(sWhere);
            this._Count = _Action.Count;
        }
        /// <summary>
        /// The where text defaults to empty, which suits inserts.
        /// </summary>
        public void Add(HandleType sAction, object sTableName, SubFields sFieldBody)
        {
            this.Add(sAction, sTableName, sFieldBody, "");
        }
        // 020 passes the parameters of an Execute/OTHER statement last; they bind as its field body.
        public void Add(HandleType sAction, object sTableName, object sFieldBody, SubFields sPara)
        {
            this.Add(sAction, sTableName, sPara, "");
        }
        /// <summary>
        /// Body and where are empty strings, so the provider binds no parameters; this suits a
        /// HandleType.Sql entry whose raw statement is passed as the table name.
        /// </summary>
        public void Add(HandleType sAction, object sTableName)
        {
            this.Add(sAction, sTableName, "", "");
        }
    }
}
