namespace com.rennefen.mns.xmlchecker
{
    /// <summary>
    /// Receives the messages of an XML check: positions are 1-based line and column, 0,0 for the
    /// file as a whole.
    /// </summary>
    public interface MNSXMLCheckerLoggerIntf
    {
        void logError(int line, int col, string msg);

        void logWarning(int line, int col, string msg);

        void logFatalError(int line, int col, string msg);

        void logSystemError(string msg);
    }
}
