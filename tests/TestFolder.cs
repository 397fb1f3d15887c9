using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Xml;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;

/**
 * The temporary folder of the tests that change the environment (each in [Collection("cwd")]): root/itk is _ITKPATH_,
 * root/app the application folder, root/services the stand-in application server's folder (VW_SERVICE_DATA).
 * Dispose puts back _ITKPATH_, VW_SERVICE_DATA and HttpContext.Current and deletes the folder.
 */
public abstract class TestFolder : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body changes these values, so Dispose restores
    /// what was there before this test.
    /// </summary>
    private readonly string previousItkPath = Environment.GetEnvironmentVariable("_ITKPATH_");
    private readonly string previousServiceData = Environment.GetEnvironmentVariable(ApplicationServer.DataFolderVariable);
    private readonly HttpContext previousContext = HttpContext.Current;
    /// <summary>
    /// Random name, so every test instance gets its own folder.
    /// </summary>
    protected readonly string rootFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    protected readonly string itkPath;
    protected readonly string applicationFolder;
    protected readonly string serviceFolder;

    protected TestFolder()
    {
        itkPath = Path.Combine(rootFolder, "itk");
        applicationFolder = Path.Combine(rootFolder, "app");
        serviceFolder = Path.Combine(rootFolder, "services");
        // CreateDirectory also makes the missing parents, root and itk.
        Directory.CreateDirectory(Path.Combine(itkPath, "_ITK_"));
        Directory.CreateDirectory(applicationFolder);
        Directory.CreateDirectory(serviceFolder);
        // Environment variables are process-wide. Tests in the same xUnit collection, "cwd", do
        // not run in parallel, so they cannot see each other's values.
        Environment.SetEnvironmentVariable("_ITKPATH_", itkPath);
        Environment.SetEnvironmentVariable(ApplicationServer.DataFolderVariable, serviceFolder);
    }

    public void Dispose()
    {
        HttpContext.Current = previousContext;
        Environment.SetEnvironmentVariable("_ITKPATH_", previousItkPath);
        Environment.SetEnvironmentVariable(ApplicationServer.DataFolderVariable, previousServiceData);
        // Recursive delete. It throws if a file under the root is still open.
        Directory.Delete(rootFolder, true);
    }

    // Writes a file at a path relative to the root folder, e.g. itk/_ITK_/itkstatus.config.
    protected void Write(string relativePath, string content)
    {
        string file = Path.Combine(rootFolder, relativePath);
        // Creates any missing folders on the path, so callers can write deep paths directly.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, content);
    }

    // Runs the ItkStatus tool as its user does, in {_ITKPATH_}/_ITK_, and gives what it printed.
    protected string Tool(string commandLine)
    {
        string previousDirectory = Environment.CurrentDirectory;
        TextWriter previousOut = Console.Out;
        StringWriter output = new StringWriter();
        // The current directory and Console.Out are process-wide. The finally block restores both
        // even when the tool throws, so later tests are not affected.
        Environment.CurrentDirectory = Path.Combine(itkPath, "_ITK_");
        Console.SetOut(output);
        try
        {
            // Arguments are split on single spaces, so an argument cannot contain a space, and a
            // double space passes an empty argument.
            ItkUtility.Main(commandLine.Split(' '));
        }
        finally
        {
            Console.SetOut(previousOut);
            Environment.CurrentDirectory = previousDirectory;
        }
        return output.ToString();
    }
}

// The screen the runtime hands to the library: its controls by id.
public class TestScreen : IILBO
{
    public readonly Hashtable Controls = new Hashtable();

    /// <summary>
    /// The Hashtable gives null for an unknown id, so GetControl gives null rather than throwing.
    /// </summary>
    public IControl GetControl(string sControlID) { return (IControl)Controls[sControlID]; }
    public void Clear() { }
    public void ResetControls() { }
    public string GetDataItem(string sLinkID, string sDataItemName, long nInstance) { return null; }
    public long GetDataItemInstances(string sLinkID, string sDataItemName) { return 0; }
    public void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue) { }
    public IGlobalVariable GetVariable(string sVariable) { return null; }
    public void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo) { }
    public bool PreProcess1() { return true; }
    public bool PreProcess2() { return true; }
    public bool PreProcess3() { return true; }
    public void GetScreenData(string sTabName, XmlNode nodeScreenInfo) { }
    public void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo) { }
    /// <summary>
    /// Stubs. Data calls give null or 0, and every step and service reports success.
    /// </summary>
    public string GetDisplayURL(string sTabName) { return null; }
    public bool ExecuteService(string sServiceName) { return true; }
}
