using FENREZA.Matterhorn.Properties;
using Crypto.Cipher;

namespace AccessibleEncryptionChecks;

/// <summary>
/// Check if accessible encryption settings are enabled.
/// </summary>
internal class AccessibleEncryptionCheck : CheckVisitors.PdfCheckBase
{
    /// <summary>
    /// A document with no accessibility permissions to read counts neither as a pass nor as a fail.
    /// Only the IsReusable flag decides the outcome.
    /// </summary>
    public override void OnDocumentStart()
    {
        CipherTransform accessibilityPermissions = UtilFunctions.GetAccessibilityPermissions(CurrentDocument);
        if (accessibilityPermissions == null) {
            return;
        }
        if (accessibilityPermissions.IsReusable) {
            IncrementPassed();
        } else {
            // Page index -1 and null targets attach the failure to the whole document rather than
            // to one page or object.
            AddFailure(Resources.CheckFailAccessibleEncyptionSettings, -1, null, null);
        }
    }

    /// <summary>
    ///  Gets the unique ID of this check.
    /// </summary>
    public override string Id => ResourceKeyProvider.StringLookup.GetMessage(215042);

    /// <summary>
    ///  Gets the name of this check.
    /// </summary>
    public override string Caption => Resources.CheckCaptionAccessibleEncyptionSettings;

    /// <summary>
    /// Gets this check's relative impact upon universal accessibility.
    /// </summary>
    public override uint UAWeight => 5;
}
