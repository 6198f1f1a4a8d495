using System;
using System.Xml;
using NRDB = NEM_Review_Client.NRDatabase;
using System.Threading.Tasks;

namespace NEM_Review_Client.Workbook
{
	/// <summary>
	///  This class encapsulates the request in the research item,
	/// and the result of the request if executed.
	/// </summary>
	public class ResearchItem
	{
		private GraphBuilder request;
		public GraphBuilder Request
		{
			get => request;
			private set {
				request = value;
				LastEdit = DateTime.Now;
			}
		}

		private Graph result;
		public Graph Result
		{
			get => result;
			set {
				result = value;
				LastEdit = DateTime.Now;
			}
		}

		private DateTime lastEdit = DateTime.Now;		

		private bool savedPreviously;
		
		private bool hidden;
		
		private bool saveThis = true;

		/// <summary>
		/// Creates a new research item, with the request.
		/// </summary>
		public ResearchItem(GraphBuilder request)
		{
			Request = request;
			// The item subscribes to the current project at construction, so it follows saves of
			// whichever project was current at that time.
			Project.CurrentProject.ProjectSaved += CurrentProject_ProjectSaved;
		}

		/// <summary>
		/// This method runs every time the current project is saved and updates the
		/// SavedPreviously property.
		/// </summary>
		private void CurrentProject_ProjectSaved(object sender, EventArgs e) => SavedPreviously = true;

		public bool ResultResearched
		{
			get => result != null;
		}

		public XmlElement Save(XmlDocument saveDoc)
		{
			var resultElem = saveDoc.CreateElement("ResearchItem");

			//save request
			var requestElem = Request.Save(saveDoc);
			requestElem.SetAttribute("Type", Request.GetType().ToString());
			resultElem.AppendChild(requestElem);

			//save formatting
			var formattingElem = saveDoc.CreateElement("FormattingInfo");
			// A request that has never been executed is written with a placeholder value that Load
			// ignores.
			if (result != null)
				formattingElem.SetAttribute("info", result.FormattingInfo);
			else
				formattingElem.SetAttribute("info", "No Formatting");
			resultElem.AppendChild(formattingElem);

			//save hidden
			resultElem.SetAttribute("Hidden", Hidden.ToString());

			return resultElem;
		}

		public static async Task<ResearchItem> Load(XmlElement savedSettings, Version saveFileVersion)
		{
			// load in the request and result of one research item

			GraphBuilder request = null;
			Graph result = null;
			foreach (XmlElement child in savedSettings.ChildNodes)
			{
				if (child.Name == "GraphBuilder")
				{
					//load in request
					string type = child.GetAttribute("Type");

					// Files older than 3.0 stored request types under an older namespace, so the
					// name is rewritten before Type.GetType resolves it.
					if (saveFileVersion < Project.SaveFileVersion3_0)
						type = type.Replace("NEM_Review_Query.Projects", "NEM_Review_Client.Workbook");

					var requestType = Type.GetType(type);
					if (requestType == null)
						continue;
					// A resolved type that is not a GraphBuilder is rejected before it is
					// constructed; the type must also have a public parameterless constructor.
					if (!typeof(GraphBuilder).IsAssignableFrom(requestType))
						throw new InvalidCastException("Type '" + type + "' is not a GraphBuilder.");

					var constructor = requestType
						.GetConstructor(Type.EmptyTypes);

					request = (GraphBuilder)constructor.Invoke(null);

					// If something goes wrong, then just skip this entry in the save file
					if (!request.Load(child, saveFileVersion))
						request = null;
				}
				else if (saveFileVersion >= Project.SaveFileVersion2_0 && child.Name == "FormattingInfo")
				{
					//load in result
					string fi = child.GetAttribute("info");

					// Create the graph (and handle all exceptions so that the query can continue to be read in)
					try
					{
						// The result is only rebuilt after a GraphBuilder element has been read,
						// so the request element has to come before FormattingInfo in the saved
						// XML.
						if (request.CanExecute)
						{
							result = await request.CreateGraph();
							// A formatting string without '|' is not applied, so the "No
							// Formatting" text written by Save leaves the graph's defaults in
							// place.
							if (fi.Contains("|"))
								result.FormattingInfo = fi;
						}
					}
					catch { }
				}
			}

			// If the request was not found exit
			if (request == null)
				return null;

			// lastEdit is set to MinValue after the Result setter has run, so a freshly loaded
			// item never counts as needing a save.
			var researchItem = new ResearchItem(request)
			{
				Result = result,
				lastEdit = DateTime.MinValue,
				SavedPreviously = true
			};

			// Hidden was first written in 2.1; earlier files leave the item visible.
			if (saveFileVersion >= Project.SaveFileVersion2_1)
				researchItem.Hidden = bool.Parse(savedSettings.GetAttribute("Hidden"));

			return researchItem;
		}

		public DateTime LastEdit
		{
			get => lastEdit;
			private set => lastEdit = value;
		}

		public bool RequiresSave
		{
			get {
				// An item excluded from saving never reports unsaved changes, whatever its edit
				// time.
				if (!saveThis) return false;

				// An item counts as unsaved only when its last edit is later than the project's
				// last save.
				return LastEdit > Project.CurrentProject.LastSave;
			}
		}

		public string DisplayName
		{
			get {
				if (result != null)
					return result.Name
						+ (RequiresSave ? "*" : "");

				return Request.Name
					+ (RequiresSave ? "*" : "");
			}
		}

		public bool SavedPreviously
		{
			get => savedPreviously;
			private set => savedPreviously = value;
		}

		/// <summary>
		/// This property gets/sets whether this research item is hidden
		/// (i.e. not shown in the project explorer).
		/// </summary>
		public bool Hidden
		{
			get => hidden;
			set => hidden = value;
		}
		
		/// <summary>
		/// True if this research item is to be saved.
		/// </summary>
		public bool SaveThis { get => saveThis; set => saveThis = value; }
	}
}
