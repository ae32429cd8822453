/*
 * Record of one error: whether a folder or a file failed, the path it concerns, and the message.
 * The error grid binds these properties by name.
 */
namespace Dorrinex.EnterpriseManager.Plugins.DocumentEncryption
{
    public class ErrorMessage
    {
        public enum ErrorType
        {
            Ordner,
            Datei
        }

        public string Source { get; set; }

        public string Message { get; set; }

        public ErrorType ErrType { get; set; }

        public ErrorMessage(ErrorType type, string source, string message)
        {
            this.ErrType = type;
            this.Source = source;
            this.Message = message;
        }
    }
}
