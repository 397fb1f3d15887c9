/*
 * Checks the two-letter flag string that the callout lookup returns for a screen, first letter
 * action and second client. Each test starts from the same per-screen file and changes modes only
 * through the tool or by editing its config, so the expected flags show whether the global mode,
 * the app mode or the file decided them.
 */
using System.IO;
using System.Xml;
using Jallanix.Itk.Norvano.Callout;
using Xunit;

/**
 * Application callouts (job 26): a screen's two flags, action extension then client extension, from the callout
 * modes that the ItkStatus tool writes and the component's per screen file, under a temporary _ITKPATH_.
 */
[Collection("cwd")]
public class ApplicationCallOutTests : TestFolder
{
    private const string Component = "BasAMPlan";
    private const string Activity = "amplanmntacplan";

    public ApplicationCallOutTests()
    {
        // The file gives amplanmntacplnaddtsk action 'y', client 'n' and amplanmntacplanent 'n',
        // 'Y'; the upper-case Y still comes back as a lower-case y.
        Write("itk/_ITK_/BasAMPlan/Callout/amplanmntacplan_callout.xml",
            "<callout><ilbo name='amplanmntacplnaddtsk' action='y' client='n'/><ilbo name='amplanmntacplanent' action='n' client='Y'/></callout>");
    }

    // The flags as a screen asks for them (amplanmntacplnaddtsk.cs:86), and disposes of the object.
    private static string Flags(string ilbo, int layer)
    {
        ApplicationCallOut callOut = new ApplicationCallOut();
        // Passes null as the sixth argument, which the five-argument calls below leave out.
        string flags = callOut.GetApplicationCallOut(Component, Activity, string.Empty, ilbo, layer, null);
        callOut.Dispose();
        return flags;
    }

    [Fact]
    public void ModeOffGivesNoCalloutsAndModeOnGivesBothWithoutReadingTheFile()
    {
        // Before any tool call the mode is off, so "nn" comes back even for a screen whose file
        // entry has client 'Y'. With mode on, "yy" is returned against the file's n/Y, so the file
        // is not consulted.
        Assert.Equal("nn", Flags("amplanmntacplanent", 0));

        Tool("-Callout -On");
        Assert.Equal("yy", Flags("amplanmntacplanent", 0));

        Tool("-Callout -Off");
        Assert.Equal("nn", Flags("amplanmntacplnaddtsk", 0));
    }

    [Fact]
    public void ModeZeroGivesTheScreenFlagsOfTheComponentFile()
    {
        Tool("-Callout -Reset");

        Assert.Equal("yn", Flags("amplanmntacplnaddtsk", 0));
        Assert.Equal("ny", new ApplicationCallOut().GetApplicationCallOut(Component, Activity, string.Empty, "amplanmntacplanent", 0));
        // amplanmntacplnrelpck has no entry in the file and component Other has no file at all;
        // both give "nn".
        Assert.Equal("nn", Flags("amplanmntacplnrelpck", 0));
        Assert.Equal("nn", new ApplicationCallOut().GetApplicationCallOut("Other", Activity, string.Empty, "amplanmntacplnaddtsk", 0));
    }

    [Fact]
    public void LayerOtherThanWebFollowsTheAppMode()
    {
        Tool("-Callout -Off");
        string config = Path.Combine(itkPath, "_ITK_", "itkstatus.config");
        XmlDocument document = new XmlDocument();
        document.Load(config);
        ((XmlElement)document.SelectSingleNode("/ItkConfiguration/callout/app")).SetAttribute("mode", "1");
        document.Save(config);

        Assert.Equal("nn", Flags("amplanmntacplnaddtsk", 0));
        // Only the app mode was raised to 1, so layer 0 stays off while layer 1 answers as mode on
        // does.
        Assert.Equal("yy", Flags("amplanmntacplnaddtsk", 1));
    }

    [Fact]
    public void ComponentFileGivesTheComponentItsOwnMode()
    {
        Tool("-Callout -On");
        Tool("-Callout -Reset -componentname:BasAMPlan");
        Tool("-Componentlevel -On");

        Assert.Equal("yn", Flags("amplanmntacplnaddtsk", 0));
        Assert.Equal("yy", new ApplicationCallOut().GetApplicationCallOut("Other", Activity, string.Empty, "amplanmntacplnaddtsk", 0));
    }
}
