// Stand-in for the licence server and its client operations. The server refuses every request:
// LicenseCheck completes with a LoginResult whose ResultCode is not 1. Nothing makes it accept.
using System;

namespace ___codefort
{
    public sealed class OperationFactory
    {
        public static readonly OperationFactory Instance = new OperationFactory();

        private OperationFactory()
        {
        }

        public T Create<T>(Credentials credentials)
        {
            return (T) Activator.CreateInstance(typeof(T), credentials);
        }
    }

    public sealed class Credentials
    {
        public string Login { get; set; }

        public string Password { get; set; }

        public string LicenseId { get; private set; }

        public string Domain { get; private set; }

        public void SetLicenseId(string licenseId)
        {
            LicenseId = licenseId;
        }

        public void SetDomain(string domain)
        {
            Domain = domain;
        }
    }

    public sealed class LicenseCheck
    {
        private readonly Credentials credentials;
        private EventHandler<OperationCompletedArgs> completed;

        public LicenseCheck(Credentials credentials)
        {
            this.credentials = credentials;
        }

        public void AddCompletedHandler(EventHandler<OperationCompletedArgs> handler)
        {
            completed += handler;
        }

        /// <summary>
        /// The stand-in always reaches its answer, so a failure handler is never called.
        /// </summary>
        public void AddFailedHandler(EventHandler<FailureEventArgs> handler)
        {
        }

        public void Execute()
        {
            var result = new LoginResult(0, "Domain " + credentials.Domain + " refused by the licence server stand-in");
            if (completed != null)
            {
                completed(this, new OperationCompletedArgs(result));
            }
        }
    }

    public sealed class OperationCompletedArgs : EventArgs
    {
        private readonly object result;

        public OperationCompletedArgs(object result)
        {
            this.result = result;
        }

        public object GetResult()
        {
            return result;
        }
    }

    public sealed class FailureEventArgs : EventArgs
    {
    }

    public sealed class LoginResult
    {
        public LoginResult(int resultCode, string errorCode)
        {
            ResultCode = resultCode;
            ErrorCode = errorCode;
        }

        public int ResultCode { get; private set; }

        public string ErrorCode { get; private set; }
    }
}
