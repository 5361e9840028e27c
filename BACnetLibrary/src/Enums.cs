/*
 * Declares sanity-check severity levels, load-shed states and regression result codes. Only the
 * result codes are numbered explicitly: 0 for success and 100 to 106 for failures.
 */
using BaseLibrary;

namespace BACnetLibrary
{
    public enum SANITY_CHECK
    {
        OK,
        WARNING,
        ERROR
    }

    public enum SHED_STATE
    {
        INACTIVE,
        REQUEST_PENDING,
        COMPLIANT,
        NON_COMPLIANT
    }

    public enum RegressionResult
    {
        AllOK = 0,
        FailedToStart = 100,
        ScriptError = 101,
        CommandLineParameterError = 102,
        DiagnosticFailed = 103,
        FailedToDiscover = 104,
        DiagnosticProgramError = 105,
        GeneralError = 106
    }
}
