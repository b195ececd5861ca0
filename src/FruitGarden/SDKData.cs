namespace FruitGarden
{
    /// <summary>
    /// A call to the SDK: what it asks for and its data.
    /// </summary>
    public class MsgInfo
    {
        public int ID;
        public object data;

        public MsgInfo(int id, object data)
        {
            ID = id;
            this.data = data;
        }
    }

    public class SDKData
    {
        public int ID;
        public string stringValue;
    }

    /// <summary>
    /// A spending for the SDK to record: what, its value and how many.
    /// </summary>
    public class ConsumeData
    {
        public string name;
        public double value;
        public int count;

        public ConsumeData(string name, double value, int count)
        {
            this.name = name;
            this.value = value;
            this.count = count;
        }
    }

    public static class ADState
    {
        /// <summary>
        /// Whether a rewarded video is ready to play.
        /// </summary>
        public static bool hasVideo;
    }
}
