/*
 * Holds one error record: the phase it happened in, its kind, a name, the text, and whether the
 * process can go on after it. Equality compares only Name and Type. Two records that differ in
 * phase, message or CanContinue therefore count as duplicates wherever IEquatable is used, for
 * example by List.Contains.
 */
using System;

namespace Dorrinex.EnterpriseManager.Plugins.Datenumzug
{
    public class ErrorMessage : IEquatable<ErrorMessage>
    {
        public enum ErrorPhase
        {
            None = 0,
            Validate = 1,
            Copy = 2
        }
        public enum ErrorType
        {
            None = 0,
            SkippedFile = 1,
            StartService = 2,
            StopService = 3,
            DorrinexSoftware = 4,
            TomainIni = 5,
            PortalData = 6,
            FreeSpace = 7,
            RemoteLogin = 8,
            EmtError = 9
        }

        public ErrorPhase Phase { get; set; }
        public ErrorType Type { get; set; }
        public bool CanContinue { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }

        public ErrorMessage(ErrorPhase phase, ErrorType type, string name, string message, bool canContinue)
        {
            this.Phase = phase;
            this.Type = type;
            this.Name = name;
            this.Message = message;
            this.CanContinue = canContinue;
        }

        /// <summary>
        /// Name is compared with ordinal, case-sensitive string equality, and two null names count
        /// as equal.
        /// </summary>
        public bool Equals(ErrorMessage other)
        {
            if (other == null)
                return false;
            if (this.Name == other.Name && this.Type == other.Type)
                return true;
            return false;
        }
    }
}
