namespace SDE.CommonData
{
    /// <summary>
    /// Describes a shape file and the database table it is loaded into.
    /// </summary>
    public struct ShpAttr
    {
        public string path;
        public string fileName;
        public string id;
        public string type;
        public int count;
        public string dbName;
        public string tableName;
    }

    public struct ShpAttrDB
    {
        public string id;
        public string type;
    }

}
