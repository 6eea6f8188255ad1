/*
 * Holds the state of one download as a plain data object, with no behaviour of its own. Three text
 * properties are backed by fields that the constructor sets to empty strings. The numeric Length,
 * Cached, Received and Speed values start at zero.
 */
namespace ElementBrowser
{
    public class DownloadItem
    {
        /// <summary>
        /// Because of these assignments, Definitionshort, Pending and File read as "" rather than
        /// null on a new item, though their setters will still store null if given it.
        /// </summary>
        public DownloadItem()
        {
            m_Definitionshort = "";
            m_File = "";
            m_Speed = "";
            m_Length = "";
            m_Cached = "";
            m_Received = "";
            m_Pending = "";
        }
        /// <summary>
        /// Length and Speed are doubles, while Cached and Received are longs; all four are
        /// auto-properties that default to zero.
        /// </summary>
        public double Length
        {
            get;
            set;
        }
        public long Cached
        {
            get;
            set;
        }
        public long Received
        {
            get;
            set;
        }
        public double Speed
        {
            get;
            set;
        }
        public string Definitionshort
        {
            get
            {
                return m_Definitionshort;
            }
            set
            {
                m_Definitionshort = value;
            }
        }
        public string Pending
        {
            get
            {
                return m_Pending;
            }
            set
            {
                m_Pending = value;
            }
        }
        public string File
        {
            get
            {
                return m_File;
            }
            set
            {
                m_File = value;
            }
        }

        private string m_Pending;
        private string m_Definitionshort;
        private string m_File;
        private string m_Speed;
        private string m_Length;
        private string m_Cached;
        private string m_Received;
    }
}
