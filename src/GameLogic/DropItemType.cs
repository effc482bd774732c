/*
 * The kinds of falling item; Scene's item method builds one prefab per kind.
 */
namespace GameLogic
{
    public enum DropItemType
    {
        BOMB,
        OIL_DROP
    }
}
