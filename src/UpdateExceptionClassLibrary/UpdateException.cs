using UserExceptionClassLibrary;

namespace UpdateExceptionClassLibrary {
    /// <summary>
    /// Always passes -1 to UserException, and no constructor lets callers choose another value.
    /// </summary>
    public class UpdateException : UserException {
    /// <summary>
    /// Construct an object.
    /// </summary>
    public UpdateException() : base(-1) {
    }

    }
}
