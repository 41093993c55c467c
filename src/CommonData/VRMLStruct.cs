/*
 * Array wrappers that pair an element array with an explicit arraySize field; nothing here keeps
 * arraySize equal to the array's Length.
 */
namespace SDE.CommonData
{
    public struct ArrayDemBox
    {
        public DemBox[] arrayData;
        public int arraySize;
    }

    public struct ArraySceneTreeType
    {
        public string[] arrayData;
        public int arraySize;
    }


    public struct ArrayShpAttr
    {
        public ShpAttr[] arrayData;
        public int arraySize;
    }



    public struct ArrayVrmlBox
    {
        public VrmlBox[] arrayData;
        public int arraySize;
    }
}
