/*
 * Gives clients a screen's saved state markup, read from a per-screen XML file under the _ITK_
 * folder and cached per screen and tab. The constructor reads itkstatus.config to set the enabled
 * flag, the logging switch and the log level. GetLaunchContent then uses the cache, the path check
 * in IsWithinFolder and WriteToLog. Clear empties the cache and the level, which also stops
 * logging.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Diagnostics;
namespace Jallanix.Ui.Norvano.Utility
{
	public class MLLaunchState
	{
		/// <summary>
		/// Maps a lower-cased screen_tab key to its cached state markup. An empty string records a
		/// failed or empty load.
		/// </summary>
		private Hashtable stateXmlContent = new Hashtable();
		private bool enabled = true;
		private bool logEnabled = false;
		private string logLevel = string.Empty;
		private string progFilesPath = string.Empty;
		
		#region Public Methods......

		/// <summary>
		/// Defaults stay in place when the config file is missing or unreadable, because the catch
		/// ignores every error: enabled is true and logging is off. An ml element without
		/// enabled="True" in any case disables lookups.
		/// </summary>
		public MLLaunchState()
		{
			progFilesPath = Environment.GetEnvironmentVariable("_ITKPATH_");
			if (string.IsNullOrEmpty(progFilesPath))
				progFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\VirtualWorks\\IIS\\";

			string itkConfigXMLPath = string.Format("{0}\\_ITK_\\itkstatus.config", progFilesPath);
			try
			{
				XPathDocument itkxdoc = new XPathDocument(itkConfigXMLPath);
				XPathNavigator itkxnav = itkxdoc.CreateNavigator();

				if (itkxnav != null)
				{
					XPathNavigator itkConfigXML = itkxnav.SelectSingleNode("/ItkConfiguration");

					if (itkConfigXML != null)
					{
						XPathNavigator mlStatus = itkConfigXML.SelectSingleNode("ml");

						if (mlStatus != null)
						{
							// A missing enabled attribute gives an empty string, which also
							// disables lookups.
							if (string.Compare(mlStatus.GetAttribute("enabled", string.Empty), "True", true) != 0)
								enabled = false;

							if (string.Compare(mlStatus.GetAttribute("log", string.Empty), "True", true) == 0)
								logEnabled = true;

							// The level is read as text whose digits choose which severities
							// WriteToLog passes through.
							logLevel = mlStatus.GetAttribute("loglevel", string.Empty);
						}
					}
				}
			}
			catch (Exception)
			{
			}	
		}
		
		#region Public Methods......

		public string GetLaunchContent(string componentName, string activityName, string ilboName, string tabName, string reserved)
		{
			//Log message
			WriteToLog("Web:MLState", 0, "Information", "GetLaunchContent::Processing...", 0);

			if (enabled)
			{
				//Log message
				WriteToLog("Web:MLState", 0, "Information", "GetLaunchContent::Enabled", 0);

				// Only the screen and tab names form the key: Main and Tab1 give main_tab1, and
				// null names count as empty.
				string stateKey = string.Format("{0}_{1}", (ilboName ?? string.Empty).ToLower(), (tabName ?? string.Empty).ToLower());

				if (stateXmlContent.ContainsKey(stateKey))
				{
					return stateXmlContent[stateKey].ToString();
				}

				// The empty entry is stored before any check or load. Every failure is therefore
				// cached, and later calls for the key return empty without another attempt.
				stateXmlContent[stateKey] = string.Empty;

				if (!string.IsNullOrEmpty(componentName) && !string.IsNullOrEmpty(activityName) && !string.IsNullOrEmpty(ilboName))
				{
					string actualFilePath = string.Empty;

					if (string.IsNullOrEmpty(tabName))
						actualFilePath = string.Format("{0}\\_ITK_\\{1}\\State\\{2}_{3}_ml.xml", progFilesPath, componentName, activityName, ilboName);
					else
						actualFilePath = string.Format("{0}\\_ITK_\\{1}\\State\\{2}_{3}_{4}_ml.xml", progFilesPath, componentName, activityName, ilboName, tabName);
					
					//Log message
					WriteToLog("Web:MLState", 0, "Information", "GetLaunchState::Reading state data from the xml file - " + actualFilePath, 0);
					
					XmlDocument stateDocument = new XmlDocument();
					stateDocument.XmlResolver = null;

					try
					{
						// The base here is the _ITK_ subfolder, so only files below it pass the
						// check.
						if (!IsWithinFolder(string.Format("{0}\\_ITK_", progFilesPath), actualFilePath))
							throw new ArgumentException("State file path is outside the configuration folder.");

						stateDocument.Load(actualFilePath);

						//Log message
						WriteToLog("Web:MLState", 0, "Succeeded", "GetLaunchContent::State data loaded", 0);

						if (stateDocument.DocumentElement != null)
						{
							// Only the inner markup of the root's st child is cached. A missing st
							// element leaves the empty entry.
							XmlNode stateNode = stateDocument.DocumentElement.SelectSingleNode("st");

							if (stateNode != null)
							{
								stateXmlContent[stateKey] = stateNode.InnerXml;

								//Log message
								WriteToLog("Web:MLState", 0, "Succeeded", "GetLaunchContent::State data populated", 0);
							}
							else
							{
								//Log message
								WriteToLog("Web:MLState", 0, "Failed", "GetLaunchContent::State node not available", 2);
							}
						}
						else
						{
							//Log message
							WriteToLog("Web:MLState", 0, "Failed", "GetLaunchContent::State data not available", 2);
						}
					}
					catch (Exception ex)
					{
						//Log message
						WriteToLog("Web:MLState", 0, "Failed", "GetLaunchContent::Error - " + ex.Message, 3);	
					}
					
				}
				
				return stateXmlContent[stateKey].ToString();
				
			}
			else
			{
				//Log message
				WriteToLog("Web:MLState", 0, "Information", "GetLaunchContent::Disabled", 0);
				
				//Log message
				WriteToLog("Web:MLState", 0, "Succeeded", "GetLaunchContent::Returning data to the client", 0);

				return string.Empty;
			}
		}

		public void WriteToLog(string source, long timeTaken, string status, string message, int severity)
		{
			if (logEnabled)
			{
				// Severity passes when its digits appear in the level text. Level 23 logs
				// severities 2 and 3 but not 0, and an empty level logs nothing.
				if (logLevel.Contains(severity.ToString()))
				{
                                        try
                                        {
                                                using (DefaultTraceListener defaultTraceListener = new DefaultTraceListener())
                                                {
                        				defaultTraceListener.WriteLine("MLLaunchState:: " + message);
                                                }
                                        }
                                        catch (Exception ex)
                                        {
                                                using (DefaultTraceListener defaultTraceListener = new DefaultTraceListener())
                                                {
                                                        defaultTraceListener.WriteLine("MLLaunchState::WriteToLog:Exception - " + ex.Message);
                                                }
                                        }
				}
			}
		}

		/// <summary>
		/// Emptying logLevel silences WriteToLog, and clearing the cache makes the next lookup read
		/// from disk again.
		/// </summary>
		public void Clear()
		{
			try
			{
				logLevel = string.Empty;
				stateXmlContent.Clear();
			}
			catch (Exception)
			{
			}
		}

		private static bool IsWithinFolder(string baseFolder, string filePath)
		{
			string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(filePath);
			return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}

		#endregion
	}
}
#endregion
