namespace Utility.Standard.Util
{
    /// <summary>
    /// The messages (errors, warnings, information) a check or a service call gives back, in order.
    /// </summary>
    public class AppErrors
    {
        private readonly List<AppError> errors = new List<AppError>();

        public void addAppError(AppError appError)
        {
            errors.Add(appError);
        }

        /// <summary>Adds a message already formatted from the catalogue (see AppError(string)).</summary>
        public void addAppError(string message)
        {
            errors.Add(new AppError(message));
        }

        public void addAppErrors(AppErrors appErrors)
        {
            if (appErrors != null)
            {
                errors.AddRange(appErrors.errors);
            }
        }

        public int size() => errors.Count;

        public AppError[] getIrpError() => errors.ToArray();

        /// <summary>The messages' texts joined by commas.</summary>
        public override string ToString() => string.Join(",", errors.Select(e => e.getMessage()));
    }
}
