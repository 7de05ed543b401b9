/// <summary>
/// Global constants: a version string, a user-agent string and negative error codes, with -10 to
/// -13 for response, format, host and timeout errors and -20 for URI resolution.
/// </summary>
public static class Constants
{
    public const string SDK_VERSION = "4.0.0";
    public const string USER_AGENT = "Mozilla/5.0 (Windows Phone 8.1; ARM; Trident/7.0; Touch; rv:11.0; IEMobile/11.0;) like Gecko";

    public const int INCORRECT_RESPONSE_ERROR_CODE = -10;  
    public const int INCORRECT_FORMAT_ERROR_CODE = -11;
    public const int INCORRECT_SPECIFIC_HOST_ERROR_CODE = -12;
    public const int HTML_REQUEST_TIMEOUT_ERROR_CODE = -13;

    public const int URI_RESOLVE_ERROR_CODE = -20;
}
