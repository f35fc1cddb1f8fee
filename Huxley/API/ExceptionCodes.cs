/*
 * Codes carried by HuxleyApplicationException; a code's name becomes the default message.
 */
namespace VALNEVIK.Huxley.API
{
    public enum ExceptionCodes
    {
        ServerLocatorPortNumberIsEmpty,
        ServicePortIsNotValid,
        ServerLocatorLibraryPortNotValid,
        ServicePortCouldNotBeRead,
        ServerLocatorFaultException,
        ValidationEntityIsNull,
        InvalidArgument
    }
}
