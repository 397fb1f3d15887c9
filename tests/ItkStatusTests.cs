/*
 * Runs the ItkUtility command-line entry point the way a user would, with a new temporary _ITK_
 * folder as the process's current directory, and checks both the console text and the
 * itkstatus.config XML left on disk. The constructor creates and enters the folder, and Dispose
 * leaves and deletes it, so each test starts with no config file. The "cwd" collection keeps these
 * tests from running alongside others that change the directory. Run captures the output of one
 * call, and Value re-reads the config from disk on every call, so each assertion sees what the
 * last run wrote.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;

/**
 * Tests of the ItkStatus tool (ItkUtility), run as a user runs it: in an _ITK_ folder that is the current directory.
 */
[Collection("cwd")]
public class ItkStatusTests : IDisposable
{
    /// <summary>
    /// The current directory is process-wide, so the value seen at construction is kept and
    /// restored in Dispose before the folder is deleted.
    /// </summary>
    private readonly string previousDirectory;
    private readonly string rootFolder;
    private readonly string itkFolder;

    public ItkStatusTests()
    {
        previousDirectory = Environment.CurrentDirectory;
        // A random name under the temp path gives every test instance its own tree. _ITK_ sits one
        // level down so tests can put files beside it, such as the components file or the Other
        // and Missing folders.
        rootFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        itkFolder = Path.Combine(rootFolder, "_ITK_");
        Directory.CreateDirectory(itkFolder);
        // ItkUtility works on the current directory: the default config records this folder as
        // _itk_/@path and writes itkstatus.config here.
        Environment.CurrentDirectory = itkFolder;
    }

    public void Dispose()
    {
        Environment.CurrentDirectory = previousDirectory;
        Directory.Delete(rootFolder, true);
    }

    private static string Run(params string[] arguments)
    {
        TextWriter previousOut = Console.Out;
        StringWriter output = new StringWriter();
        // Console.Out is swapped only for this call. The finally block restores the old writer
        // even when Main throws; in that case the exception reaches the test and nothing is
        // returned.
        Console.SetOut(output);
        try
        {
            ItkUtility.Main(arguments);
        }
        finally
        {
            Console.SetOut(previousOut);
        }
        return output.ToString();
    }

    private string Value(string configFile, string xpath)
    {
        XmlDocument document = new XmlDocument();
        document.Load(Path.Combine(itkFolder, configFile));
        XmlNode node = document.SelectSingleNode(xpath);
        // A missing node gives null rather than an exception, which is how a test checks that an
        // attribute was never written.
        return node == null ? null : node.Value;
    }

    [Fact]
    public void AllStatusCreatesDefaultConfigAndPrintsEveryFeature()
    {
        // With no config present, the first run writes the default file: state False, ml True,
        // inst web mode 2, log mode Default, and the current folder as the path.
        string output = Run("-All", "-Status");

        Assert.Equal("False", Value("itkstatus.config", "/ItkConfiguration/state/@enabled"));
        Assert.Equal("True", Value("itkstatus.config", "/ItkConfiguration/ml/@enabled"));
        Assert.Equal("2", Value("itkstatus.config", "/ItkConfiguration/inst/web/@mode"));
        Assert.Equal("Default", Value("itkstatus.config", "/ItkConfiguration/log/@mode"));
        Assert.Equal(Environment.CurrentDirectory, Value("itkstatus.config", "/ItkConfiguration/_itk_/@path"));
        // Carriage returns are stripped so the "\n\t" expectations hold whichever newline Console
        // writes; the default web mode 2 shows here as Mode:Off.
        Assert.Contains("Instrumentation::\n\tWeb Layer: Mode:Off", output.Replace("\r", string.Empty));
        Assert.Contains("Launch State::\n\tEnabled:True", output.Replace("\r", string.Empty));
        Assert.Contains("Component Level::\n\tEnabled:False", output.Replace("\r", string.Empty));
        Assert.Contains("Request has been compeleted successfully", output);
    }

    [Fact]
    public void FeatureOnIsWrittenAndShownByStatus()
    {
        // The setting reaches the second run only through the file on disk, so this also checks
        // that status reads back what -On wrote.
        Run("-State", "-On");
        string output = Run("-State", "-Status");

        Assert.Equal("True", Value("itkstatus.config", "/ItkConfiguration/state/@enabled"));
        Assert.Contains("Dynamic State::", output);
        Assert.Contains("Enabled:True", output);
    }

    [Fact]
    public void LayerOnSetsWebAndApplicationModes()
    {
        Run("-Inst", "-On");
        string output = Run("-Inst", "-Status");

        // -On on a layer sets both its web and app modes to 1, while another layer, callout, keeps
        // the default web mode 2.
        Assert.Equal("1", Value("itkstatus.config", "/ItkConfiguration/inst/web/@mode"));
        Assert.Equal("1", Value("itkstatus.config", "/ItkConfiguration/inst/app/@mode"));
        Assert.Equal("2", Value("itkstatus.config", "/ItkConfiguration/callout/web/@mode"));
        Assert.Contains("Application Layer: Mode:On", output);
    }

    [Fact]
    public void QueueOnSetsInitLevelOfLayer()
    {
        Run("-Queue", "-On", "-Grc");
        string output = Run("-Queue", "-Status");

        // -Grc chooses which queue is switched on; initlevel becomes 3 and status shows only the
        // Grc queue as True.
        Assert.Equal("3", Value("itkstatus.config", "/ItkConfiguration/inst/queue/@initlevel"));
        Assert.Contains("Application Queue: False, System Queue: False, Grc Queue: True", output);
    }

    [Fact]
    public void AllOnEnablesEveryFeatureAndResetSetsNormalMode()
    {
        Assert.Contains("Request has been compeleted successfully", Run("-All", "-On"));

        // After -All -On, each of these seven features is enabled, and each of the three layers
        // below has both modes set to 1.
        foreach (string feature in new string[] { "error", "state", "link", "glossary", "ml", "customurl", "componentlevel" })
        {
            Assert.Equal("True", Value("itkstatus.config", "/ItkConfiguration/" + feature + "/@enabled"));
        }
        foreach (string layer in new string[] { "inst", "callout", "logicalextension" })
        {
            Assert.Equal("1", Value("itkstatus.config", "/ItkConfiguration/" + layer + "/web/@mode"));
            Assert.Equal("1", Value("itkstatus.config", "/ItkConfiguration/" + layer + "/app/@mode"));
        }

        // -All with no action is taken as -Reset, which puts state back to False and callout app
        // mode back to 0.
        Assert.Contains("action -Reset on the type -All", Run("-All"));

        Assert.Equal("False", Value("itkstatus.config", "/ItkConfiguration/state/@enabled"));
        Assert.Equal("0", Value("itkstatus.config", "/ItkConfiguration/callout/app/@mode"));
    }

    [Fact]
    public void DebugSwitchesLoggingOfOneFeatureOrSetsLevelOfAll()
    {
        Run("-Callout", "-Debug", "-On");

        // -Debug -On changes only the named feature: callout gets log True with level "0,1,2,3",
        // and inst keeps log False.
        Assert.Equal("True", Value("itkstatus.config", "/ItkConfiguration/callout/@log"));
        Assert.Equal("0,1,2,3", Value("itkstatus.config", "/ItkConfiguration/callout/@loglevel"));
        Assert.Equal("False", Value("itkstatus.config", "/ItkConfiguration/inst/@log"));

        Assert.Contains("Request has been compeleted successfully", Run("-All", "-DebugLevel", "0,1"));

        // -DebugLevel with -All sets log True and the given level on all ten features, the layers
        // included.
        foreach (string feature in new string[] { "inst", "callout", "logicalextension", "error", "state", "link", "glossary", "ml", "customurl", "componentlevel" })
        {
            Assert.Equal("True", Value("itkstatus.config", "/ItkConfiguration/" + feature + "/@log"));
            Assert.Equal("0,1", Value("itkstatus.config", "/ItkConfiguration/" + feature + "/@loglevel"));
        }
    }

    [Fact]
    public void LogModeFileSetsWritingMode()
    {
        string output = Run("-Log", "-Mode", "-File");

        Assert.Equal("File", Value("itkstatus.config", "/ItkConfiguration/log/@mode"));
        Assert.Contains("changing log writer mode to text file", output);
    }

    [Fact]
    public void SetPathTakesExistingFolderOnly()
    {
        string existingFolder = Path.Combine(rootFolder, "Other");
        Directory.CreateDirectory(existingFolder);

        Assert.Contains("Request has been compeleted successfully", Run("-SetPath", existingFolder));
        Assert.Equal(existingFolder, Value("itkstatus.config", "/ItkConfiguration/_itk_/@path"));

        // A folder that does not exist is rejected with an error, and the path stored by the
        // earlier run stays as it was.
        Assert.Contains("Error:: Invalied query", Run("-SetPath", Path.Combine(rootFolder, "Missing")));
        Assert.Equal(existingFolder, Value("itkstatus.config", "/ItkConfiguration/_itk_/@path"));
    }

    [Fact]
    public void ComponentNameWritesComponentFile()
    {
        // The component name is lowercased for both the subfolder and the file prefix, giving
        // basamplan/basamplan_itkstatus.config. The component file has no componentlevel entry,
        // and no root config is written.
        string output = Run("-State", "-On", "-componentname:BasAMPlan");

        Assert.Contains("Request has been compeleted successfully", output);
        Assert.Equal("True", Value(Path.Combine("basamplan", "basamplan_itkstatus.config"), "/ItkConfiguration/state/@enabled"));
        Assert.Null(Value(Path.Combine("basamplan", "basamplan_itkstatus.config"), "/ItkConfiguration/componentlevel/@enabled"));
        Assert.False(File.Exists(Path.Combine(itkFolder, "itkstatus.config")));

        Assert.Contains("Request has been compeleted successfully", Run("-All", "-On", "-componentname:BasAMPlan"));
        Assert.Equal("True", Value(Path.Combine("basamplan", "basamplan_itkstatus.config"), "/ItkConfiguration/glossary/@enabled"));
        Assert.Equal("1", Value(Path.Combine("basamplan", "basamplan_itkstatus.config"), "/ItkConfiguration/inst/web/@mode"));
    }

    [Fact]
    public void ComponentNameAllWorksOnEveryComponentOfComponentsFile()
    {
        // The components file goes in the parent of _ITK_. With -componentname:all, each c/@n
        // entry, alpha and beta, is handled as its own component.
        File.WriteAllText(Path.Combine(rootFolder, "amplan_components.xml"),
            "<pi><prci><prc><ci><c n='alpha' /><c n='beta' /></ci></prc></prci></pi>");

        string output = Run("-All", "-Status", "-componentname:all");

        // Splitting on the block title gives one more piece than there are titles, so two status
        // blocks give a count of 2.
        Assert.Equal(2, output.Split(new string[] { "Dynamic State::" }, StringSplitOptions.None).Length - 1);
        Assert.True(File.Exists(Path.Combine(itkFolder, "alpha", "alpha_itkstatus.config")));
        Assert.True(File.Exists(Path.Combine(itkFolder, "beta", "beta_itkstatus.config")));
        Assert.False(File.Exists(Path.Combine(itkFolder, "itkstatus.config")));
    }

    [Fact]
    public void CommandIsRecordedInLogFile()
    {
        // Logs is created before the run; the run then writes a tab-separated header and the
        // command line into ItkUtility.log inside it.
        Directory.CreateDirectory(Path.Combine(itkFolder, "Logs"));

        Run("-State", "-On");

        string log = File.ReadAllText(Path.Combine(itkFolder, "Logs", "ItkUtility.log"));
        Assert.Contains("DateTime\tMessage", log);
        Assert.Contains("\tItkUtility -State -On", log);
    }

    [Fact]
    public void HelpPrintsUsage()
    {
        string output = Run("-Help");

        Assert.Contains("Implementation toolkit usage patterns", output);
        Assert.Contains("-SetPath : Setting Implementation Toolkit Full Path", output);
        Assert.DoesNotContain("Usage Error", output);
        Assert.False(File.Exists(Path.Combine(itkFolder, "itkstatus.config")));
    }

    [Theory]
    [InlineData("")]
    [InlineData("-Bogus -On")]
    public void WrongOptionsPrintUsageError(string commandLine)
    {
        // RemoveEmptyEntries turns the empty case into a call with no arguments at all; the second
        // case passes an unknown option.
        string output = Run(commandLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));

        Assert.Contains("Usage Error: Invalid options specified", output);
        Assert.Contains("Implementation toolkit usage patterns", output);
        Assert.DoesNotContain("Request has been compeleted successfully", output);
    }
}
