/*
 * A pair of strings, an id and a type, with no logic.
 */
namespace SDE.CommonData
{
    public struct ShpAttrDB
    {
        public string id;
        public string type;
    }

}
