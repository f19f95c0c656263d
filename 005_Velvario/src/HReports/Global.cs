using Velvario.ZENBETRO.Mpp;

namespace Velvario.HReports
{
    /// <summary>
    /// The language the report classes read their texts and column titles from. The report
    /// catalogue (HReports) sets it from the program's language before it builds a report.
    /// </summary>
    public static class Global
    {
        private static Lang m_lang;

        public static ColumnTitles Column_Titles;

        public static Lang lang
        {
            get { return m_lang; }
            set
            {
                m_lang = value;
                Column_Titles = value == null ? null : new ColumnTitles(value);
            }
        }
    }
}
