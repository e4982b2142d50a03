namespace Logic
{
    /// <summary>
    /// 增删改查的类型
    /// </summary>
    public enum HandleType
    {
        /// <summary>
        /// The values start at 1, so a default of 0 matches no action.
        /// </summary>
        AddNew = 1,
        Modify = 2,
        Delete = 3,
        Sql = 4,
        // The callers (018, 020, 021) name the same actions thus; the providers switch on the names above.
        Insert = AddNew, INSERT = AddNew,
        Update = Modify, UPDATE = Modify,
        DELETE = Delete,
        CMD = Sql, OTHER = Sql, Execute = Sql
    }
}
