namespace TraderPad.Library
{
    /// <summary>
    /// Told by ValidationExceptionBehavior how many binding exceptions its view holds.
    /// </summary>
    public interface IValidationExceptionHandler
    {
        void ValidationExceptionsChanged(int count);
    }
}
