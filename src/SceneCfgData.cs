namespace AutoGenerator
{
    public class SceneCfgData
    {
        public int Level;
        public string Name;
    }
}
