/*
 * Marker failure types for Standard.Licensing validation chains. DallatroLicense passes the email
 * and transaction-id failures to AssertThat and identifies results only by their type, leaving
 * Message and HowToResolve unset.
 */
using Standard.Licensing.Validation;

namespace TorraRex
{
    public class EmailValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class OrderDateValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class ShareRegNumberValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class TransactionIdValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }

    public class UserPasswordValidationFailure : IValidationFailure
    {
        public string Message { get; set; }
        public string HowToResolve { get; set; }
    }
}
