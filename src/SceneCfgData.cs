/*
 * A scene configuration record; DataBaseManager reads a list of these from JSON.
 */
namespace AutoGenerator
{
    public class SceneCfgData
    {
        public int Level;
    }
}
