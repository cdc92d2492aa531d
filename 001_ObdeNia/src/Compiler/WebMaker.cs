/*
 * Generates a static web visualisation from a solution. GenerateWeb copies fixed files and writes
 * a control index for linked projects. Then, for each web tree component, it validates the tree's
 * rooms and pages and expands the tree into one Page per technology, level and space, plus a
 * trailing settings page. For each page, FillMenus and FillContent append HTML, CSS and script
 * fragments to shared static string buffers, which are cleared per page and substituted into a
 * page template. The content builders turn design components into markup and polling script; that
 * script reads internal variable addresses, resolved through a cached data.xml, from a
 * CRLF-separated name=value response. Every image referenced along the way is collected and
 * embedded as base64 data URIs in one stylesheet per tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Globalization;
using System.Web.Script.Serialization;

namespace ObdeNia.Compiler
{
	/// <summary>
	/// All generation state lives in static fields: the per-page buffers, the id counter and the
	/// cached data.xml document. A generation run therefore depends on those fields not being
	/// touched by anything else until it returns.
	/// </summary>
	public class WebMaker
	{
		/// <summary>
		/// One generated page. It holds a technology (index into the technology list), the level
		/// node whose bottom-menu entry it belongs to, and the space whose page it shows. The
		/// settings page has technologyIdx -1 and null level and space.
		/// </summary>
		private class Page {
			public string technology;
			public int technologyIdx;
			public WebTree.Node level;
			public int levelIdx;
			public WebTree.Node space;
			public int spaceIdx;
			public int pageIdx;
			/// <summary>
			/// Looks up the page component name the space assigns to this technology. The settings
			/// page has a null space, so this may only be read for regular pages, as FillContent
			/// does after its -1 check.
			/// </summary>
			public string pageStr { get { return space.WebPages[technologyIdx]; } }
		}
		
		/// <summary>
		/// File name patterns for menu and error state images. The left-menu ones take a technology
		/// image class through string.Format, so "light" gives leftmenu_light_normal.svg.
		/// </summary>
		private static string imageLeftDis = "leftmenu_{0}_disabled.svg"
			, imageLeftNorm = "leftmenu_{0}_normal.svg"
			, imageLeftSel = "leftmenu_{0}_selected.svg"
			, imageBotDis = "bottommenu_disabled.svg"
			, imageBotNorm = "bottommenu_normal.svg"
			, imageBotSel = "bottommenu_selected.svg"
			, imageRightDis = "rightmenu_disabled.svg"
			, imageRightNorm = "rightmenu_normal.svg"
			, imageRightSel = "rightmenu_selected.svg"
			, imageError = "error_state_error.svg"
			, imageWarning = "error_state_warning.svg"
			, imageManual = "error_state_manual.svg";
			
		/// <summary>
		/// Number of context menu positions. It must equal the 17 square styles FillContent lays
		/// out (one centre plus two rings of eight), and it bounds the Value2..Value17 and
		/// Image2..Image17 reads in AddButton.
		/// </summary>
		private static int contextMenuButtonsCount = 17;
		
		private static readonly string nl = System.Environment.NewLine;
		/// <summary>
		/// Written with escaped backslashes so that it becomes a CRLF escape once pasted into
		/// generated JavaScript string literals. The polling snippets search the response for CRLF
		/// + name + "=" and capture the value up to the next CRLF.
		/// </summary>
		private static readonly string rn = "\\r\\n";
		/// <summary>
		/// Element and attribute names read from data.xml by the internal-address lookups.
		/// </summary>
		private static readonly string
			variable = "variable",
			name = "name",
			category = "category",
			structure_id = "structure_id",
			device_structure_id = "device_structure_id",
			offset = "offset",
			mask = "mask";
		
		/// <summary>
		/// Per-page output buffers. GenerateWeb clears them before each page, FillMenus and
		/// FillContent append to them, and the template substitution reads them. lang is also read
		/// by FillMenus and AddClimate to pick label text.
		/// </summary>
		private static string lang;
		private static string topMenu;
		private static string leftMenu;
		private static string bottomMenu;
		private static string rightMenu;
		private static string lmenuXtechnology;
		private static string bmenuXroom;
		private static string rmenuXroom;
		private static string selectedLMenu;
		private static string content;
		private static string css;
		private static string vars;
		private static string actualizeState;
		private static string scriptDocumentReady;
		
		/// <summary>
		/// Returns false if any validation step, content builder or image lookup reports an error;
		/// each problem is sent through writeMessage. Files already written before a failure are
		/// left on disk.
		/// </summary>
		public static bool GenerateWeb(ObdeNia.Solution.CydevioSolution solution, Action<CompilerMessage> writeMessage)
		{
			bool ret = true;
			
			// Drops any cached data.xml so internal addresses are resolved against this solution's
			// current file.
			ResetInternalVariableNameDoc();
			
			// Appended to asset links and written to zzz_version.txt. Each page polls a value,
			// compares it with this string and reloads itself when they differ. The format has
			// minute resolution, so two builds within the same minute produce the same string.
			var cacheVersion = "?cache_version=" + DateTime.Now.ToString("yyyy.MM.dd_HH:mm");

			var ownerDir = solution.SolutionPath + Path.DirectorySeparatorChar;
			var webPath = ownerDir + Glob.SDCardDir + "web" + Path.DirectorySeparatorChar;
			var projPath = ownerDir + Glob.SDCardDir + "web" + Path.DirectorySeparatorChar + "proj" + Path.DirectorySeparatorChar;

			// The folders must exist before the copies below write into them.
			new string[] {webPath, projPath}.Where(s => !Directory.Exists(s)).ToList().ForEach(s => Directory.CreateDirectory(s));
			
			// Byte-for-byte copy that overwrites an existing destination file.
			Action<string, string> copy = (src, dst) => File.WriteAllBytes(dst, File.ReadAllBytes(src));
			
			// Fixed files: the landing index.htm, plus the project and data files copied into
			// proj/.
			copy(Glob.WebImagesPath + "other_files\\index.htm", webPath + "index.htm");
			copy(ownerDir + Glob.ServerDir + "project.cydevio", projPath + "project.cydevio");
			copy(ownerDir + Glob.ServerDir + "data.xml", projPath + "data.xml");
			
			// Only solutions with linked projects get the control/index.php page, whose
			// placeholders are filled from the solution.
			if (solution.linkedProjects.Count > 0) {
				string controlPath = webPath + "control" + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(controlPath);
				
				// Quoted IP_Addr values of every linked-project component, later joined with ", "
				// into the script list.
				var ipList = solution.Levels
					.SelectMany(l => l.Components)
					.Where(c => c.Base.FileName.ToLower() == ("web_linkedProject.xml").ToLower())
					.Select(c => "\"" + c.Variables["IP_Addr"].Value + "\"")
					.ToList();
				
				// Highest _RoomNumber among room components. The appended -1 keeps Max from
				// throwing when there are no rooms. The rooms list becomes a quoted run of max+1
				// dashes: rooms 0 and 3 give "----", and no rooms give "".
				var roomsCount = solution.Levels
					.SelectMany(l => l.Components)
					.Where(c => c.Properties.Class == ComponentClass.Room)
					.Select(c => int.Parse(c.Variables["_RoomNumber"].Value))
					.Concat(new int[] {-1})
					.Max();
				
				string indexContent = File.ReadAllText(Glob.WebImagesPath + "other_files\\index_control.php");
				indexContent = indexContent.Replace("/*__IP_LIST__*/", string.Join(", ", ipList.ToArray()));
				indexContent = indexContent.Replace("/*__ROOMS_LIST__*/", "\"" + new string('-', roomsCount + 1) + "\"");
				indexContent = indexContent.Replace("/*__CACHE_VERSION__*/", cacheVersion);
				
				File.WriteAllText(controlPath + "index.php", indexContent);
			}
			
			// Each web_tree component produces its own complete set of pages.
			var trees = solution.Levels
				.SelectMany(l => l.Components)
				.Where(c => c.Base.FileName == "web_tree.xml")
				.ToList();
			
			// The first tree writes into web/ and later ones into web/web1/, web/web2/ and so on.
			// Each tree gets its own images list and datauri.css.
			trees.ForEach((tree, treeIndex) => {
				string path = webPath;

				if (treeIndex > 0) {
					path += "web" + treeIndex + Path.DirectorySeparatorChar;
				}
				
				if (!Directory.Exists(path)) Directory.CreateDirectory(path);
				
				var images = new List<string>();
				
				// Technologies come from a shared XML file. The three lists built below are
				// parallel, so index i in each refers to the same technology element.
				var technologiesXml = XDocument.Load(Glob.TechnologiesFile).Root.Elements("technology").ToList();
				
				// Each entry is image + "|" + label in the tree's language, for example
				// "light|Lights". GetImgClassFromText keeps the part before the bar and
				// GetDisplayName keeps the part after it.
				var technologies = technologiesXml
					.Select(e => e.Attribute("image").Value + "|" + e.Attribute("text_" + tree.Variables["Language"].Value).Value )
					.ToList();
				
				var technologiesPersistency = technologiesXml
					.Select(e => bool.Parse(e.Attribute("persistent").Value) )
					.ToList();
				
				// Each value is wrapped in a one-element list because FillMenus prints every entry
				// as a bracketed array.
				var technologiesVariableValue = technologiesXml
					.Select(e => { var v = new List<int>(); v.Add(int.Parse(e.Attribute("variableValue").Value)); return v; } )
					.ToList();
				
				// The tree structure is stored as a serialized string in the tree's variable of
				// type webTree.
				var treeText = tree.Variables.First(v => v.Value.ValueType.Name == "webTree").Value.Value;
				var Spaces = WebTree.Deserialize(treeText);
				// Flattened list of every node. Positions in this list serve as levelIdx and
				// spaceIdx.
				var spacesFlatten = Spaces.Flatten(s => s.SubSpaces).ToList();
				
				var roomsExisting = solution.GetComponentsNames(c => c.Properties.Class == ComponentClass.Room);
				
				// Every room named by a node must exist as a room component. Each miss is reported
				// and fails the run, but checking continues so all misses are listed.
				spacesFlatten
					.Select(n => n.Room)
					.Where(r =>  !string.IsNullOrEmpty(r) && !roomsExisting.Contains(r))
					.ToList().ForEach(r => {
					          	writeMessage(new CompilerMessage("Room \"" + r + "\" doesn't exists in project!") { Level = solution.GetComponentLevel(tree).Name, Component = tree.Name });
					          	ret = false;
					          });
				
				// Page names in the tree must match web_page.xml components of class Web. Empty
				// page slots are skipped.
				var pagesExisting = solution.GetComponentsNames(c => c.Properties.Class == ComponentClass.Web && c.Base.FileName == "web_page.xml");
				
				spacesFlatten
					.SelectMany(n => n.WebPages)
					.Where(p =>  !string.IsNullOrEmpty(p) && !pagesExisting.Contains(p))
					.ToList().ForEach(p => {
				          	writeMessage(new CompilerMessage("Page \"" + p + "\" doesn't exists in project!") { Level = solution.GetComponentLevel(tree).Name, Component = tree.Name });
				          	ret = false;
				          });
				
				Action<WebTree.Node> f = null; // first must be declared, than assigned - kind of trick for recursion with lambda in C#
				
				// Walks down from each root until it reaches a level node. A non-level node
				// carrying a page has no level above it to host that page, so the page is
				// reported. Subtrees below a level are not visited.
				f = n => {
					if (n.IsLevel != WebTree.IsLevel.Yes && n.IsLevel != WebTree.IsLevel.Yes_Persist) {
						n.WebPages
							.Where(p => !string.IsNullOrEmpty(p))
							.ToList().ForEach(p => {
					          	writeMessage(new CompilerMessage("Page \"" + p + "\" doesn't have level assigned, nor it's ancestors!") { Level = solution.GetComponentLevel(tree).Name, Component = tree.Name });
					          	ret = false;
					          });
						
						n.SubSpaces.ForEach(n2 => f(n2));
					}
				};
				
				Spaces.ForEach(n => f(n));
				
				// This return leaves only the current tree's lambda. Because ret is shared by all
				// trees, once any tree fails, every later tree also stops here.
				if (!ret) return;
				
				// Builds one Page for each technology i, level node l and space p that holds a
				// page for i, where p is l itself or below l. A space under two nested levels
				// therefore appears once per level. Pages are ordered by technology, then level,
				// then space, and that order fixes the page file numbers.
				var pages = technologies
					.SelectMany((t, i) => {
					           	var allPagesWithTechnology = spacesFlatten.Where(s => !string.IsNullOrEmpty(s.WebPages[i])).ToList();
					           	var showSubSpaces = spacesFlatten.Where(s => s.IsLevel != WebTree.IsLevel.No).ToList();
					           	
					           	return showSubSpaces.SelectMany(l => allPagesWithTechnology
					           	                                .Where(p => l == p || l.HasDescendant(p))
					           	                                .Select(p => new Page { technology = t, technologyIdx = i, level = l, levelIdx = spacesFlatten.IndexOf(l), space = p, spaceIdx = spacesFlatten.IndexOf(p) })
					           	                               );
					           })
					.ToList();
				
				// The settings page is always last and has no level or space.
				pages.Add(new Page() { technologyIdx = -1 });
				
				// A page's position in this list gives its file name: the first page is page1.htm.
				pages.ForEach((p, i) => p.pageIdx = i);
				
				// Every page starts from empty buffers. FillMenus must run before FillContent
				// because both append to the same static strings. ResetGuid restarts element ids,
				// so ids are unique within one page only.
				pages.ForEach(page => {
				              	string pageName = GetPageFileName(page);
				              	
				              	lang = tree.Variables["Language"].Value;
				              	
				              	topMenu = "";
				              	leftMenu = "";
				              	bottomMenu = "";
				              	rightMenu = "";
				              	lmenuXtechnology = "";
				              	bmenuXroom = "";
				              	rmenuXroom = "";
				              	selectedLMenu = "";
				              	content = "";
				              	css = "";
				              	vars = "";
				              	actualizeState = "";
				              	scriptDocumentReady = "";
				              	
				              	FillMenus(images, solution, technologies, technologiesPersistency, technologiesVariableValue, Spaces, pages, page);
				              	
				              	ResetGuid();
				              	
				              	// A failing content builder leaves this page unwritten, but the
				              	// remaining pages are still generated.
				              	if (!FillContent(images, solution, page, writeMessage, tree)) {
				              		ret = false;
				              	} else {
				              	
					              	// The cache version placeholder is replaced last, so the same
					              	// token embedded in menu links and content fragments is filled
					              	// in as well.
					              	string text = File.ReadAllText(Glob.WebImagesPath + "other_files\\page_template.htm")
										.Replace("/*__LANG__*/", "var lang = \"" + lang + "\";")
										.Replace("<!--__TOP_MENU__-->", topMenu.Trim())
										.Replace("<!--__LEFT_MENU__-->", leftMenu.Trim())
										.Replace("<!--__BOTTOM_MENU__-->", bottomMenu.Trim())
										.Replace("<!--__RIGHT_MENU__-->", rightMenu.Trim())
										.Replace("/*__LMENU_X_TECHNOLOGY__*/", lmenuXtechnology.Trim())
										.Replace("/*__BMENU_X_ROOM__*/", bmenuXroom.Trim())
										.Replace("/*__RMENU_X_ROOM__*/", rmenuXroom.Trim())
										.Replace("/*__SELECTED_LMENU__*/", selectedLMenu.Trim())
										.Replace("<!--__CONTENT__-->", content.Trim())
										.Replace("/*__CSS__*/", css.Trim())
										.Replace("/*__VARS__*/", vars.Trim())
										.Replace("/*__ACTUALIZE_STATE__*/", actualizeState.Trim())
										.Replace("/*__SCRIPT_DOCUMENT_READY__*/", scriptDocumentReady.Trim())
										.Replace("/*__CACHE_VERSION__*/", cacheVersion.Trim())
										;
					              	File.WriteAllText(path + pageName, text);
				              	}
				              });
				
				// Script libraries are copied into each tree's folder because every folder is
				// served on its own.
				copy(Glob.WebImagesPath + "other_files\\jquery1.js", path + "jquery1.js");
				copy(Glob.WebImagesPath + "other_files\\raphael.js", path + "raphael.js");

				// background.svg is registered once per tree, in addition to the images collected
				// from the pages.
				AddImg(images, "background.svg");
				// Embeds every collected image. A missing image makes CreateDataUri return null,
				// which fails the run and skips the remaining static files for this tree.
				string datauri = CreateDataUri(images, writeMessage);
				
				if (datauri == null) {
					ret = false;
					return;
				}
				
				File.WriteAllText(path + "datauri.css", datauri);
				
				copy(Glob.WebImagesPath + "background_photo.png", path + "background_photo.png");
				copy(Glob.WebImagesPath + "favicon.ico", path + "favicon.ico");
				
				// The same cache version string the pages compare against at runtime.
				File.WriteAllText(path + "zzz_version.txt", cacheVersion);
			});
			
			return ret;
		}

		/// <summary>
		/// pageIdx is zero-based, so a page at index 5 is written as page6.htm.
		/// </summary>
		private static string GetPageFileName(Page page) {
			return "page" + (page.pageIdx + 1) + ".htm";
		}

		/// <summary>
		/// Writes the top, left, bottom and right menus for one page. It also writes script arrays
		/// that tie left-menu entries to technology values and bottom and right entries to room
		/// indexes. Every menu image is registered, most with hover variants, so the data-URI
		/// stylesheet contains them.
		/// </summary>
		private static void FillMenus(List<string> images, ObdeNia.Solution.CydevioSolution solution, List<string> technologies, List<bool> technologiesPersistency, List<List<int>> technologiesVariableValue, List<WebTree.Node> Spaces, List<Page> pages, Page page)
		{
			var spacesFlatten = Spaces.Flatten(s => s.SubSpaces).ToList();
			
			// The settings page has no technology, so it counts no spaces. Its bottom menu then
			// shows only Yes_Persist levels.
			var allSpacesWithTechnology = page.technologyIdx == -1 ? new List<WebTree.Node>() : spacesFlatten.Where(s => !string.IsNullOrEmpty(s.WebPages[page.technologyIdx])).ToList();
			var showSubSpaces = spacesFlatten.Where(s => s.IsLevel != WebTree.IsLevel.No).ToList();
			
			// LEFT MENU
			var imagesLeft = technologies
				.Select(t => new { dis = string.Format(imageLeftDis, GetImgClassFromText(t)), norm = string.Format(imageLeftNorm, GetImgClassFromText(t)), sel = string.Format(imageLeftSel, GetImgClassFromText(t)) })
				.ToList();
			imagesLeft.ForEach(i => { AddImg(images, i.dis); AddImg(images, i.norm, true); AddImg(images, i.sel, true); });
			
			// BOTTOM MENU
			AddImg(images, imageBotDis);
			AddImg(images, imageBotNorm, true);
			AddImg(images, imageBotSel, true);
			
			// RIGHT MENU
			AddImg(images, imageRightDis);
			AddImg(images, imageRightNorm, true);
			AddImg(images, imageRightSel, true);
			
			// ERROR STATE
			AddImg(images, imageError);
			AddImg(images, imageWarning);
			AddImg(images, imageManual);
			
			// Only the settings page has technologyIdx -1.
			bool isTechnologyChoise = page.technologyIdx == -1;
			
			// Link to the settings page. The placeholder after it becomes the cache version query
			// when the template is filled.
			string pageName = GetPageFileName(pages.First(p => p.technologyIdx == -1)) + "/*__CACHE_VERSION__*/";
			
			string imageSettings = string.Format(isTechnologyChoise ? imageLeftSel : imageLeftNorm, "options");
			string imageSettingsImgClass = GetImgClassFromFile(imageSettings);
			AddImg(images, imageSettings, true);
			
			// Labels exist for cs and ru; any other language falls back to English.
			string heading = lang == "cs" ? "nastavení" : lang == "ru" ? "регулировка" : "options";
			
			// The settings button is selected and uses the selected image only on the settings
			// page itself.
			topMenu += "<a href='" + pageName + "' id='settings' class='menu_button top" + (isTechnologyChoise ? " selected" : "") + " " + imageSettingsImgClass + "'>" + heading + "</a>" + nl;
			
			if (isTechnologyChoise)
				topMenu += "<div id='heading'>" + heading + "</div>" + nl;
			else
				topMenu += "<div id='heading'>" + GetDisplayName(page.technology) + " - " + GetDisplayName(page.space.Name) + "</div>" + nl;
			
			string error_state = "<div class='" + GetImgClassFromFile(imageError) + "'></div>"
			          		+ "<div class='" + GetImgClassFromFile(imageWarning) + "'></div>"
			          		+ "<div class='" + GetImgClassFromFile(imageManual) + "'></div>"
			          		;
			
			leftMenu = string.Join(nl, technologies.Select((t, i) => {
			           	// we need to show technology if it's persistent, or if has web pages inside
			           	bool showTechnology = technologiesPersistency[i] || pages.Any(p => p.technologyIdx == i);
			           	if (!showTechnology) return "";
			           	
						// A shown entry can only be disabled when the technology is persistent,
						// because non-persistent technologies without pages were already hidden
						// above.
						bool isSelected = page.technologyIdx == i;
						bool isDisabled = !pages.Any(p => p.technologyIdx == i);
						
			           	// find page that:
			           	// - has same technology, level and space as active one
			           	// - has same technology and level as active one, arrives from another level
			           	// - has same technology and level, and it's ancestor is active one - typical example is click on Rooms in LIVING
			           	// - or continue with item parent of selected, and parent of it, etc.
			           	// - or just find first with same technology
						var firstPage =
							(
							pages.FirstOrDefault(p =>  p.technologyIdx == i && p.levelIdx == page.levelIdx && p.spaceIdx == page.spaceIdx)
							?? pages.FirstOrDefault(p => p.technologyIdx == i && p.levelIdx == page.levelIdx
							                        && page.technologyIdx != -1 && page.space.HasDescendant(p.space)) // HOME page doesn't have childs, so exclude it
							?? pages.LastOrDefault(p =>  p.technologyIdx == i && (p.levelIdx == page.levelIdx || p.level.HasDescendant(page.level))
							                       && p.space.HasDescendant(page.space))	
							?? pages.FirstOrDefault(p => p.technologyIdx == i)
							);
						
						// Disabled entries link to "#", so firstPage is only dereferenced for
						// enabled ones. For those, the last fallback always finds a page.
						var link = isDisabled ? "#" : GetPageFileName(firstPage) + "/*__CACHE_VERSION__*/";
						
						// Image priority: disabled beats selected, and selected beats normal.
						var imgClass = GetImgClassFromFile(isDisabled ? imagesLeft[i].dis : isSelected ? imagesLeft[i].sel : imagesLeft[i].norm);
		           		
						return "<a href='" + link + "' class='menu_button left" + (isDisabled ? " disabled" : "") + (isSelected ? " selected" : "") + " " + imgClass + "'>" + error_state + GetDisplayName(t) + "</a>";
					        }).Where(t => !string.IsNullOrEmpty(t)).ToArray());
			
			// BOTTOM MENU
			var allLevelsWithPage = showSubSpaces
				.Where(s => s.IsLevel == WebTree.IsLevel.Yes_Persist || s.IsLevel == WebTree.IsLevel.Yes && allSpacesWithTechnology.Any(s2 => s == s2 || s.HasDescendant(s2)))
				.ToList();
			
			// allLevelsWithPage contains every Yes_Persist level, and each Yes level only when it
			// or a node below it has a page for the current technology. Entry i gets the id
			// bottom_menu(i+1).
			bottomMenu = string.Join(nl, allLevelsWithPage.Select((l, i) => {
			           	bool isSelected = page.level == l;
			           	// A persistent level without pages of the current technology is shown
			           	// disabled.
			           	bool isDisabled = !pages.Any(p => p.technologyIdx == page.technologyIdx && p.level == l);

			           	var firstPage = pages.FirstOrDefault(p => p.technologyIdx == page.technologyIdx && p.level == l); // prvni stranka z daneho levelu
			           	
			           	var link = isDisabled ? "#" : GetPageFileName(firstPage) + "/*__CACHE_VERSION__*/";
						
						var imgClass = GetImgClassFromFile(isDisabled ? imageBotDis : isSelected ? imageBotSel : imageBotNorm);
						                    	
			            return "<a href='" + link + "' id='bottom_menu" + (i+1) + "' class='menu_button bottom" + (isDisabled ? " disabled" : "") + (isSelected ? " selected" : "") + " " + imgClass + "'>" + error_state + GetDisplayName(l.Name) + "</a>";
			        }).ToArray());
			
			// RIGHT MENU
			var nodesLeft = pages.Where(p => p.technologyIdx == page.technologyIdx && p.levelIdx == page.levelIdx && p.technologyIdx != -1).ToList();
			
			// The right menu lists every page of the current technology and level, in page order.
			// Entries are never disabled. The settings page gets an empty right menu because the
			// -1 filter above removes it.
			rightMenu = string.Join(nl, nodesLeft.Select((r, i) => {
			           	bool isSelected = page == r;
			           	bool isDisabled = false;
			           	
			           	var link = isDisabled ? "#" : GetPageFileName(r) + "/*__CACHE_VERSION__*/";
			           	
			           	var imgClass = GetImgClassFromFile(isDisabled ? imageRightDis : isSelected ? imageRightSel : imageRightNorm);
						
			           	return "<a href='" + link + "' id='right_menu" + (i+1) + "' class='menu_button right" + (isDisabled ? " disabled" : "") + (isSelected ? " selected" : "") + " " + imgClass + "'>" + error_state + GetDisplayName(r.space.Name) + "</a>";
			        }).ToArray());
			
			// =============
			
			lmenuXtechnology = string
				.Join(", ", technologiesVariableValue
				      .Where((t, i) => technologiesPersistency[i] || pages.Any(p => p.technologyIdx == i))
				      .Select(vars => "[" + string.Join(", ", vars.Select(i => (i-1).ToString()).ToArray()) + "]").ToArray());
			
			// lmenuXtechnology above lists, for each visible left-menu technology, its
			// variableValue minus one, so 3 becomes [2]. bmenuXroom lists, for each bottom-menu
			// entry, the sorted distinct internal room indexes of rooms in that level and all
			// nodes below it.
			bmenuXroom = string
				.Join(", ", allLevelsWithPage.Select(l => "[" + string.Join(", ", l.AllDescendantsWithMe()
				                                                            .Select(s => s.Room)
				                                                            .Where(s => !string.IsNullOrEmpty(s))
				                                                            .Select(s => GetInternalRoomIndex(solution, s))
				                                                            .OrderBy(s => s)
				                                                            .Distinct().ToArray()) + "]").ToArray());
			
			// Same room index arrays, one for each right-menu entry, taken from its space and the
			// nodes below it.
			rmenuXroom = string
				.Join(", ", nodesLeft.Select(i => "[" + string.Join(", ", i.space.AllDescendantsWithMe()
				                                                            .Select(s => s.Room)
				                                                            .Where(s => !string.IsNullOrEmpty(s))
				                                                            .Select(s => GetInternalRoomIndex(solution, s))
				                                                            .OrderBy(s => s)
				                                                            .Distinct().ToArray()) + "]").ToArray());
			
			
			// Zero-based position of the current technology among the visible left-menu entries.
			// With visible technologies 0, 2 and 3 and the page on 2, the count is 2, giving 1.
			// The settings page counts none and gives -1.
			selectedLMenu = technologies.Where((t, i) => (technologiesPersistency[i] || pages.Any(p => p.technologyIdx == i)) && i <= page.technologyIdx)
				.Count() - 1 + ";//";
		}

		/// <summary>
		/// Category code that Element2Internal emits for calendar variables.
		/// </summary>
		public static readonly int calendarInternalName = 2;

		
		/// <summary>
		/// First adds what every page shares: the context menu geometry, version and warning
		/// polling, and the outside temperature. For regular pages it then finds the page component
		/// and passes each component placed on it to the builder matching its file name. Returns
		/// false when the page component is missing or at the first builder failure.
		/// </summary>
		private static bool FillContent(List<string> images, ObdeNia.Solution.CydevioSolution solution, Page page, Action<CompilerMessage> writeMessage, ObdeNia.Solution.CydevioComponent tree)
		{
			// nakresleni tiers2 - okruh pro prikazy
			double scale = 1;
			
			// Context menu geometry at scale 1. The menu is 175 px square and each button is 35 px
			// (32 px after the 3 px border). halfDiameter = (175 - 35) / 2 = 70 is the centre
			// button's offset.
			int outCircleDiameter = 175;
			int border = 3;
			
			int diameter = (int)(outCircleDiameter * scale);
			
			int smallDiameter = diameter / 5;
			int smallOutCircleDiameter = outCircleDiameter / 5;
			
			int halfDiameter = (diameter - smallDiameter) / 2;
			int halfOutCircleDiameter = (outCircleDiameter - smallOutCircleDiameter) / 2;
			
			css += ".contextMenu { width: " + diameter + "px; height: " + outCircleDiameter + "px; }" + nl;
			css += ".square { width: " + (smallDiameter - border) + "px; height: " + (smallOutCircleDiameter - border) + "px; line-height: " + (smallOutCircleDiameter - border) + "px; }" + nl;
			
			// Seventeen positions: square1 in the centre, square2..9 on an inner ring at half
			// distance, and square10..17 on the outer ring. Each ring has eight directions 45
			// degrees apart, counter-clockwise from the right.
			var cornerStyles = new string[1 + 8 * 2];
			cornerStyles[0 + 0] = ".square1 { left: " + halfDiameter + "px; top: " + halfOutCircleDiameter + "px; }";
			for (int i = 0; i < 8; i++) {
				// Rounding cos and sin to -1, 0 or 1 puts the diagonals on the corners of the
				// bounding square rather than on a circle. Direction i = 1 gives x = 70 and y =
				// -70, so square11 sits at (140, 0) and square3 at (105, 35).
				int x = (int)(Math.Round(Math.Cos(Math.PI/4 * i))) * halfDiameter;
				int y = -(int)(Math.Round(Math.Sin(Math.PI/4 * i))) * halfOutCircleDiameter;
				cornerStyles[i + 8 + 1] = ".square" + (i + 8 + 2) + " { left: " + (halfDiameter + x) + "px; top: " + (halfOutCircleDiameter + y) + "px; }";
				cornerStyles[i + 0 + 1] = ".square" + (i + 1 + 1) + " { left: " + (halfDiameter + x / 2) + "px; top: " + (halfOutCircleDiameter + y / 2) + "px; }";
			}
			
			// Guards that this layout and contextMenuButtonsCount stay in step.
			if (cornerStyles.Length != contextMenuButtonsCount) throw new Exception();
			
			css += string.Join(nl, cornerStyles) + nl;
			
			// Every page polls this variable. When its value differs from this build's cache
			// version, the page reloads itself with a fresh timestamp parameter.
			vars += "6/2/0;";
			actualizeState += "if (data.search('" + rn + "6/2/0=') != -1) { var val = new RegExp('" + rn + "6/2/0=(.*?)" + rn + "').exec(data)[1]; if (val != '/*__CACHE_VERSION__*/') window.location.replace('" + GetPageFileName(page) + "/*__CACHE_VERSION__*/&_=' + $.now()); }" + nl;
			
			// Also polled on every page. Its value is parsed as JSON and handed to
			// processWarnings.
			vars += "6/0/0;";
			actualizeState += "if (data.search('" + rn + "6/0/0=') != -1) { processWarnings(jQuery.parseJSON(new RegExp('" + rn + "6/0/0=(.*?)" + rn + "').exec(data)[1])); }" + nl;

			
			// Optional tree setting. When set, its value is shown in #temp followed by " °C", or
			// cleared when it starts with "!".
			var temperatureVariable = tree.GetVariable("OutTemperature").Value;
			if (!string.IsNullOrEmpty(temperatureVariable)) {
				string temperatureVariableInternal = GetInternalVariableName(solution, "", temperatureVariable);
				
				vars += temperatureVariableInternal + ";";
				
				actualizeState += "if (data.search('" + rn + temperatureVariableInternal + "=') != -1) { var val = new RegExp('" + rn + temperatureVariableInternal + "=(.*?)" + rn + "').exec(data)[1]; $('#temp').html(val[0] == '!' ? '' : val + ' °C'); }" + nl;
			}
			
			// The settings page only gets a link back to index.htm. No page component is looked
			// up, so Page.pageStr is never read for it.
			if (page.technologyIdx == -1) {
				
				// settings page
				content += "<a class='button' style='position: absolute; left: 374px; top: 50px; width: 97px; height: 50px; line-height: 50px; text-align:center; text-transform:capitalize;' href='index.htm/*__CACHE_VERSION__*/'>BW assistant</a>" + nl;
				
				return true;
			}
			
			// Web components of this solution with an empty prefix, plus those of every linked
			// project with that project's NamePreposition. The prefix keeps names from different
			// projects distinct when matched.
			var components = solution.Levels.SelectMany(l => 
			                                            l.Components.Select(c => new { prep = "", l, c }))
			                                            .Concat(solution.linkedProjects.SelectMany(s2 => s2.Levels.SelectMany(l => l.Components.Select(c => new { prep = s2.NamePreposition, l, c })) ))
				.Where(c => c.c.Properties.Class == ComponentClass.Web)
				.ToList();
			
			// Matched by prefix plus component name against the name stored in the tree.
			var pageComponent = components
				.FirstOrDefault(c => c.prep + c.c.Name == page.pageStr);
			
			if (pageComponent == null) {
				writeMessage(new CompilerMessage("WebPage component \"" + page.pageStr + "\" does not exist!") { Level = solution.GetComponentLevel(tree).Name, Component = tree.Name });
				return false;
			}
			
			// Components placed on this page. A component qualifies when it has a webpage-typed
			// variable that requires a webpage and whose value, with the component's prefix,
			// equals the page component's own webpage variable full name with its prefix.
			var components2 = components
				.Where(c => c.c.Variables.Any(v => v.Value.ValueType.Name == "webpage" &&
				                              v.Value.Attributes.Requires == "webpage" &&
				                              c.prep + v.Value.RealValue == pageComponent.prep + pageComponent.c.Variables.First(p => p.Value.ValueType.Name == "webpage").Value.FullName))
	            .ToList();
			
			bool success = true;
			foreach(var c in components2) {
				// Positions are made relative to the smallest X and Y among components of the same
				// project. Components at (120, 80) and (200, 150) end up at (0, 0) and (80, 70).
				int baseX = components2.Where(c2 => c.prep == c2.prep).Min(c2 => c2.c.Base.Location.X);
				int baseY = components2.Where(c2 => c.prep == c2.prep).Min(c2 => c2.c.Base.Location.Y);
				
				// Reports builder errors against the component that caused them rather than the
				// tree.
				Action<string>writeMessage2 = msg => {
					writeMessage(new CompilerMessage(msg) {Level = c.l.Name, Component = c.c.Name});
				};
				
				// File names not listed here add nothing and keep the current success value.
				switch(c.c.Base.FileName) {
					case "web_button.xml":
						success = AddButton(images, solution, c.prep, c.c, baseX, baseY, writeMessage2);
						break;
					case "web_text.xml":
						success = AddText(solution, c.prep, c.c, baseX, baseY, writeMessage2);
						break;
					case "web_bgimage.xml":
						success = AddBgImage(images, solution, c.c, writeMessage2);
						break;
					case "web_climate.xml":
						success = AddClimate(images, solution, c.prep, c.c, writeMessage2);
						break;
					case "web_select.xml":
						success = AddSelect(images, solution, c.prep, c.c, baseX, baseY, writeMessage2);
						break;
					case "web_css.xml":
						success = AddCss(solution, c.c, writeMessage2);
						break;
					case "web_disable.xml":
						success = AddDisable(solution, c.prep, c.c, writeMessage2);
						break;
				}
				
				if (!success) break;
			}

			return success;
		}

		
		/// <summary>
		/// Adds a full-size translucent overlay that starts hidden. The polling script shows it
		/// while the variable equals any of the "|"-separated Values and hides it when another
		/// value is reported. A response without the variable leaves the overlay as it is.
		/// </summary>
		static bool AddDisable(ObdeNia.Solution.CydevioSolution solution, string prep, ObdeNia.Solution.CydevioComponent component, Action<string> writeMessage2) {
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string variable = read("_Variable");
			string _variable = "";
			if (!string.IsNullOrEmpty(variable))
				_variable = GetInternalVariableName(solution, prep, variable);

			string[] values = read("Values").Split('|');
			if (values.Length == 0) return true;
			
			int z = int.Parse(read("Z"));
			// Ids combine the per-page counter with the component name, for example s4_Door, so
			// two components with the same name on one page stay distinct.
			string id = "s" + GetNewGuid() + "_" + read("_Name");
			
			css += "#" + id + " { position: absolute; left: 0px; top: 0px; width: 100%; height: 100%; z-index: " + z + "; background: rgba(255,255,255,0.6); display: none; }" + nl;
			
			content += "<div id='" + id + "'></div>" + nl;
			
			// Registers the variable once per page. The leading ";" lets the first entry match
			// too: vars "3/7/12;" contains ";3/7/12;".
			if ((";" + vars).Contains(";" + _variable + ";") == false) vars += _variable + ";";
			
			// Each value must be followed by CRLF, so value 1 does not match a reported 10.
			var actualizeStateConditions = values.Select(v => "data.search('" + rn + _variable + "=" + v + rn + "') != -1").ToList();
			actualizeState += "if (" + string.Join(" || ", actualizeStateConditions.ToArray()) + ") { $('#" + id + "').show(); } else if (data.search('" + rn + _variable + "=') != -1) { $('#" + id + "').hide(); }" + nl;
			
			return true;
		}
		
		/// <summary>
		/// Appends the component's Css text unchanged to the page stylesheet.
		/// </summary>
		static bool AddCss(ObdeNia.Solution.CydevioSolution solution, ObdeNia.Solution.CydevioComponent component, Action<string> writeMessage2) {
			css += (component.GetVariable("Css").Value) + nl;
			return true;
		}
		
		/// <summary>
		/// Builds a drop-down that shows Options. Polling selects the entry whose position in
		/// Values matches the reported value, and addSelect receives the action variable and the
		/// values list. Fails when no display variable is set.
		/// </summary>
		static bool AddSelect(List<string> images, ObdeNia.Solution.CydevioSolution solution, string prep, ObdeNia.Solution.CydevioComponent component, int baseX, int baseY, Action<string> writeMessage2) {
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string variable = read("_Variable");
			string _actionVariable = read("_ActionVariable");
			
			if (string.IsNullOrEmpty(variable)) {
				writeMessage2("Variable \"" + variable + "\" not found!");
				return false;
			}
			
			string _variable = GetInternalVariableName(solution, prep, variable);
			
			string _actionVariable2 = "";
			if (!string.IsNullOrEmpty(_actionVariable))
				_actionVariable2 = GetInternalVariableName(solution, prep, _actionVariable);
			
			string options = read("Options");
			string values = read("Values");
			
			// COORDINATES
			int x = component.Base.Location.X - baseX;
			int y = component.Base.Location.Y - baseY;
			
			int z = int.Parse(read("Z"));
			
			string id = "s" + GetNewGuid() + "_" + read("_Name");
			
			// Without Values, the option texts also serve as the values.
			if (string.IsNullOrEmpty(values)) values = options;
			
			css += "#" + id + " { position: absolute; left: " + x + "px; top: " + y + "px; z-index: " + z + "; }" + nl;
			
			content += "<select id='" + id + "'>" + string.Join("", ((options).Split('|').Select(s => "<option>" + s + "</option>")).ToArray()) + "</select>" + nl;
			
			if ((";" + vars).Contains(";" + _variable + ";") == false) vars += _variable + ";";

			// Maps each value to its option index, so Values "0|1" give { '0' : 0, '1' : 1 }.
			string actualizeStateSwitch = "{ " + string.Join(", ", values.Split('|').Select((s, i) => "'" + s + "' : " + i).ToArray()) + " }";
			actualizeState += "if (data.search('" + rn + _variable + "=') != -1) { var val = new RegExp('" + rn + _variable + "=(.*?)" + rn + "').exec(data)[1]; $('#" + id + "').prop('selectedIndex', " + actualizeStateSwitch + "[val]); }" + nl;
			
			string scriptDocumentReadyItems = "[ " + string.Join(", ", values.Split('|').Select(s => "'" + s + "'").ToArray()) + " ]";
			scriptDocumentReady += "addSelect('#" + id + "', '" + _actionVariable2 + "', " + scriptDocumentReadyItems + ");" + nl;
		
			return true;
		}
		
		/// <summary>
		/// Builds a room climate panel with mode buttons, correction time and temperature, holiday
		/// temperatures and a calendar editor. All variable names derive from the part of
		/// RoomNumber before the first "." plus a fixed suffix: "Kitchen._RoomNumber" gives
		/// Kitchen.RoomMode, Kitchen.CalendarNumber and so on.
		/// </summary>
		static bool AddClimate(List<string> images, ObdeNia.Solution.CydevioSolution solution, string prep, ObdeNia.Solution.CydevioComponent component, Action<string> writeMessage2)
		{
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string name = read("_Name");
			string roomNumber = read("RoomNumber");
			
			
			string calendarNumber = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".CalendarNumber");
			string roomMode = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".RoomMode");
			string winterHoliday = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".WinterHoliday");
			string summerHoliday = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".SummerHoliday");
			string correctionStatus = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".CorrectionStatus");
			string correctionTime = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".CorrectionTime");
			string correctionTemp = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".CorrectionTemp");
			string requestedTemp = GetInternalVariableName(solution, prep, roomNumber.Split('.')[0] + ".RequestedTemperature");
			
			// Sixteen image names, a normal and a selected one per mode. Even indexes are normal
			// and odd ones selected, in the same order as the mode buttons below.
			var imagesClimate = "calendar day night manual permanent trunk nofrost off".Split(' ').SelectMany(s => new List<string>() { s + "_normal", s + "_selected" }).Select(s => "climate_" + s + ".svg").ToList();
			
			var climateClasses = imagesClimate.Select(s => GetImgClassFromFile(s))
				.ToList();
			
			// Only the container id is unique. The class rules below use fixed names, so several
			// panels on one page share them.
			string climateId = "cl" + GetNewGuid() + "_" + name;
			
			// css: container
			css += "#" + climateId + " { "
				+ "position: absolute; "
				+ "left: 20px; " + "top: 10px; " + "width: 490px; " + "height: 350px; "
				+ "z-index: 20; " + "background: rgba(207, 207, 227, 0.25); " + "padding: 5px; "
				+ "}" + nl;
			
			// css: radio buttons
			css += ".clCalendar { position: absolute; left: 5px; top: 5px; width: 141px; height: 25px; }" + nl
				+ ".clDay { position: absolute; left: 149px; top: 5px; width: 67px; height: 25px; }" + nl
				+ ".clNight { position: absolute; left: 219px; top: 5px; width: 67px; height: 25px; }" + nl
				+ ".clManual { position: absolute; left: 289px; top: 5px; width: 67px; height: 25px; }" + nl
				+ ".clPermanent { position: absolute; left: 359px; top: 5px; width: 67px; height: 25px; }" + nl
				+ ".clTrunk { position: absolute; left: 5px; bottom: 5px; width: 67px; height: 25px; }" + nl
				+ ".clNofrost { position: absolute; left: 76px; bottom: 5px; width: 67px; height: 25px; }" + nl
				+ ".clOff { position: absolute; left: 147px; bottom: 5px; width: 67px; height: 25px; }" + nl;
			
			// css: correction time and temp
			css += ".clTime { position: absolute; left: 149px; top: 40px; }" + nl
				+ ".clTemp { position: absolute; left: 300px; top: 40px; }" + nl;
			
			// css: holidays
			css += ".clWinterHoliday { position: absolute; left: 227px; bottom: 5px; }" + nl
				+ ".clSummerHoliday { position: absolute; left: 365px; bottom: 5px; width: 200px; }" + nl;
			
			// calendar
			css += ".clCalendarView { display: inline-block; width:330px; height: 40px; }" + nl;
			css += ".upDown input[type=\"text\"] { text-align: right; width: 50px; font-style: normal; font-family: Arial, sans-serif; font-size: 11px; }" + nl;
			css += ".cal { position: absolute; left: 5px; top: 150px; height: 40px; padding: 11px; }" + nl;
			css += ".cal .number { position: absolute; display: inline-block; margin-right: 5px; top: -5px; width: 200px; }" + nl
				+ ".cal .change { display: inline-block; vertical-align: top; padding-left: 0px; padding-right: 0px; width: 64px; text-align: center; }" + nl;
			css += ".cal input, .cal select { font-style: normal; font-family: sans-serif; font-size: 11px; /*padding: 1px 7px 1px 7px;*/ }" + nl;
			css += ".cal .select { position: absolute; left: 20px; top: 10px; width: 490px; height: 350px; background-color: #ddf; padding: 5px; overflow: auto; }" + nl;
			css += ".calendarView { padding: 10px; }" + nl;
			css += ".calendarView:hover { background-color: #ccf; cursor: pointer; }" + nl;
			css += ".calendarEdit { position: absolute; z-index: 1; background-color: #99CCFF; padding: 10px; white-space: nowrap; display: none; }" + nl;
			css += ".calendarAsMonday label { position: absolute; left: 333px; top: 0px; background-color: #99CCFF; padding: 17px; }" + nl;
			css += ".temperatures { background-color: #ddf; margin-top: 48px; }" + nl;
			css += ".temperatures input[type=\"text\"] { text-align: right; width: 50px; /*padding: 3px;*/ }" + nl;
			css += ".temperatures table { border-collapse: collapse; }" + nl;
			css += ".temperatures td { padding: 0px; text-align: center; }" + nl;
			css += ".temperatures .icons { background-position: center; width: 35px; height: 25px; }" + nl;
			css += ".calendarName { position: absolute; left: 0px; top: 555px; background-color: #ddf; padding: 5px; }" + nl;
			css += ".calendarName input { width: 100px; }" + nl;
			
			css += ".arrowButton { display: inline-block; width: 32px; height: 25px; line-height: 25px; }" + nl;
			
			// Labels exist in cs and ru, with English otherwise.
			string change = lang == "cs" ? "Změnit" : lang == "ru" ? "изменять" : "Change";
			string trunk = lang == "cs" ? "Teplota kufru v zimě" : lang == "ru" ? "Темп. зимой отдых" : "Winter holiday temp.";
			string summer = lang == "cs" ? "Teplota kufru v létě" : lang == "ru" ? "Темп. летний отдых" : "Summer holiday temp.";
			string save = lang == "cs" ? "Uložit" : lang == "ru" ? "Сохранить" : "Save";
			string cancel = lang == "cs" ? "Zpět" : lang == "ru" ? "отменить" : "Cancel";
			string calName = lang == "cs" ? "Jméno kalendáře" : lang == "ru" ? "название Календарь" : "Calendar name";
			
			content += "<div id='" + climateId + "'>" + nl;
			// Buttons start with the normal images. addClimate later receives the selected
			// classes, the odd indexes.
			content += "\t<div class='clCalendar " + climateClasses[0] + "'></div>" + nl;
			content += "\t<div class='clDay " + climateClasses[2] + "'></div>" + nl;
			content += "\t<div class='clNight " + climateClasses[4] + "'></div>" + nl;
			content += "\t<div class='clManual " + climateClasses[6] + "'></div>" + nl;
			content += "\t<div class='clPermanent " + climateClasses[8] + "'></div>" + nl;
			content += "\t<div class='clTrunk " + climateClasses[10] + "'></div>" + nl;
			content += "\t<div class='clNofrost " + climateClasses[12] + "'></div>" + nl;
			content += "\t<div class='clOff " + climateClasses[14] + "'></div>" + nl;
			content += "\t<div class='clTime upDown'><div class='arrowButton arrow_down'>&nbsp;</div> <input type='text' value='2.0 h' disabled='disabled'> <div class='arrowButton arrow_up'>&nbsp;</div></div>" + nl;
			content += "\t<div class='clTemp upDown'><div class='arrowButton arrow_down'>&nbsp;</div> <input type='text' value='21.0 °C' disabled='disabled'> <div class='arrowButton arrow_up'>&nbsp;</div></div>" + nl;
			content += "\t<div class='clWinterHoliday upDown'>" + trunk + ":<br /><div class='arrowButton arrow_down'>&nbsp;</div> <input type='text' value='15.0 °C' disabled='disabled'> <div class='arrowButton arrow_up'>&nbsp;</div></div>" + nl;
			content += "\t<div class='clSummerHoliday upDown'>" + summer + ":<br /><div class='arrowButton arrow_down'>&nbsp;</div> <input type='text' value='26.0 °C' disabled='disabled'> <div class='arrowButton arrow_up'>&nbsp;</div></div>" + nl;
			content += "\t<div class='cal'>" + nl;
			content += "\t\t<div class='clCalendarView'></div>" + nl;
			content += "\t\t<div class='number'></div>" + nl;
			content += "\t\t<div class='change button'>" + change + "</div>" + nl;
			content += "\t\t<div class='select'>" + nl;
			content += "\t\t\t<br />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<select></select>" + nl;
			content += "\t\t\t&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<div class='save button'>" + save + "</div>" + nl;
			content += "\t\t\t&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<div class='cancel button'>" + cancel + "</div>" + nl;
			content += "\t\t\t<br /><br /><div class='graphs'></div>" + nl;
			content += "\t\t\t<div class='temperatures'><table></table></div>" + nl;
			content += "\t\t\t<div class='calendarName'>" + calName + ": &nbsp;&nbsp;&nbsp; <input value=''/></div>" + nl;
			content += "\t\t</div>" + nl;
			content += "\t</div>" + nl;
			content += "</div>" + nl;
			
			// Each climate variable is registered once per page, even when several panels use the
			// same room.
			new List<string>() { calendarNumber, roomMode, winterHoliday, summerHoliday, correctionStatus, correctionTime, correctionTemp, requestedTemp }
				.ForEach(s => { if ((";" + vars).Contains(";" + s + ";") == false) vars += s + ";"; });
			
			// Mode selection: RoomMode 0 with CorrectionStatus 0 to 3 picks calendar, day, night
			// or manual, while RoomMode 2, 1 and 3 pick trunk, nofrost and off; the else-chain
			// stops at the first match. The temperatures are shown with one decimal, and
			// CorrectionTime is divided by 12 and shown as hours, so 24 reads "2.0 h".
			actualizeState += "if (data.search('" + rn + roomMode + "=0" + rn + "') != -1 && data.search('" + rn + correctionStatus + "=0" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clCalendar'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=0" + rn + "') != -1 && data.search('" + rn + correctionStatus + "=1" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clDay'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=0" + rn + "') != -1 && data.search('" + rn + correctionStatus + "=2" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clNight'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=0" + rn + "') != -1 && data.search('" + rn + correctionStatus + "=3" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clManual'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=2" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clTrunk'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=1" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clNofrost'); }" + nl +
				"else if (data.search('" + rn + roomMode + "=3" + rn + "') != -1) { selectClimateAux('#" + climateId + "', 'clOff'); }" + nl + 

				"if (data.search('" + rn + calendarNumber + "=') != -1) { gSelectedCalendarNo['" + calendarNumber + "'] = new RegExp('" + rn + calendarNumber + "=(.*?)" + rn + "').exec(data)[1]; climateShowCalendar('#" + climateId + "', gSelectedCalendarNo['" + calendarNumber + "']); }" + nl +
				"if (debugCalendarOffline) { gSelectedCalendarNo['" + calendarNumber + "'] = 0; climateShowCalendar('#" + climateId + "', gSelectedCalendarNo['" + calendarNumber + "']); }" + nl +
				"if (data.search('" + rn + winterHoliday + "=') != -1) { var val = new RegExp('" + rn + winterHoliday + "=(.*?)" + rn + "').exec(data)[1]; $('#" + climateId + " div.clWinterHoliday input[type=\"text\"]').val(parseFloat(val).toFixed(1) + ' °C'); }" + nl +
				"if (data.search('" + rn + summerHoliday + "=') != -1) { var val = new RegExp('" + rn + summerHoliday + "=(.*?)" + rn + "').exec(data)[1]; $('#" + climateId + " div.clSummerHoliday input[type=\"text\"]').val(parseFloat(val).toFixed(1) + ' °C'); }" + nl +
				"if (data.search('" + rn + correctionTime + "=') != -1) { var val = new RegExp('" + rn + correctionTime + "=(.*?)" + rn + "').exec(data)[1]; $('#" + climateId + " div.clTime input[type=\"text\"]').val((parseFloat(val) / 12).toFixed(1) + ' h'); }" + nl +
				"if (data.search('" + rn + correctionTemp + "=') != -1) { var val = new RegExp('" + rn + correctionTemp + "=(.*?)" + rn + "').exec(data)[1]; $('#" + climateId + " div.clTemp input[type=\"text\"]').val(parseFloat(val).toFixed(1) + ' °C'); }" + nl +
				"if (data.search('" + rn + requestedTemp + "=') != -1) { var val = new RegExp('" + rn + requestedTemp + "=(.*?)" + rn + "').exec(data)[1]; dictTempRequested['#" + climateId + "'] = val; }" + nl;

			
			// The calendar widget is bound to the div.cal inside this panel and to the room's
			// calendar number variable.
			scriptDocumentReady += "addCalendar('#" + climateId + " div.cal', '" + calendarNumber + "');" + nl;
			
			scriptDocumentReady += "addClimate('#" + climateId + "', '" + roomMode + "', '" + winterHoliday + "', '" + summerHoliday + "', '" + correctionStatus + "', '" + correctionTime + "', '" + correctionTemp + "', '" + string.Join("', '", climateClasses.Where((s, i) => i % 2 == 1).ToArray()) +  "');" + nl;
			
			// Mode buttons and arrows get hover variants; the calendar cell images do not.
			imagesClimate.ForEach(s => AddImg(images, s, true));
			
			AddImg(images, "arrow_up.svg", true);
			AddImg(images, "arrow_down.svg", true);
			
			AddImg(images, "climate_cal_day.svg", false);
			AddImg(images, "climate_cal_night.svg", false);
			AddImg(images, "climate_cal_other.svg", false);
			
			return true;
		}
		
		/// <summary>
		/// Prepends rather than appends, so the background div comes before all other content on
		/// the page whatever the component order.
		/// </summary>
		static bool AddBgImage(List<string> images, ObdeNia.Solution.CydevioSolution solution, ObdeNia.Solution.CydevioComponent component, Action<string> writeMessage2)
		{
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string name = read("_Name");

			int z = int.Parse(read("Z"));

			int width = int.Parse(read("Width"));
			int height = int.Parse(read("Height"));
			string image = read("Image");
			
			string bgId = "bg" + GetNewGuid() + "_" + name;
			css += "#" + bgId + " { position:absolute; left:0px; top:0px; z-index: " + z + "; width: " + width + "px; height: " + height + "px; }" + nl;
			
			content = "<div id='" + bgId + "' class='" + GetImgClassFromFile(image) + "'></div>" + nl + content;
			
			AddImg(images, image);
			return true;
		}

		/// <summary>
		/// Builds a text label, either a plain span or a read-only input with an edit window. When
		/// a variable is set, polling replaces the span text or the input value.
		/// </summary>
		static bool AddText(ObdeNia.Solution.CydevioSolution solution, string prep, ObdeNia.Solution.CydevioComponent component, int baseX, int baseY, Action<string> writeMessage2) {
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string name = read("_Name");
			string variable = read("_Variable");
			int textWidth = int.Parse(read("TextWidth"));
			bool editable = bool.Parse(read("Editable"));
			string _variable = string.IsNullOrEmpty(variable) ? "" : GetInternalVariableName(solution, prep, variable);

			// COORDINATES
			int x = component.Base.Location.X - baseX;
			int y = component.Base.Location.Y - baseY;
			
			int z = int.Parse(read("Z"));

			string text = read("Text");
			string prefix = read("Prefix");
			string suffix = read("Suffix");
			string font = read("Font");
			string _align = component.GetVariable("Align").RealValue;
			string textcolor = read("TextColor");
			
			string textId = "t" + GetNewGuid() + "_" + name;
			
			System.Drawing.Font f = ToolFunc.FontStringToFont(font);
			
			// The family is the first ";"-separated field of the Font string. Names other than the
			// three handled leave the browser default.
			string entry = font.Split(';')[0];
			
			string fontStr = "";
			if (entry == "Serif") fontStr += " font-family: 'Times New Roman';";
			else if (entry == "Monospace") fontStr += " font-family: 'Courier New';";
			else if (entry == "SansSerif") fontStr += " font-family: sans-serif;";
			
			if (f.Bold) fontStr += " font-weight: bold;";
			if (f.Underline) fontStr += " text-decoration: underline;";
			// With both Underline and Strikeout set, the later text-decoration rule wins in CSS
			// and only line-through shows.
			if (f.Strikeout) fontStr += " text-decoration: line-through;";
			if (f.Italic) fontStr += " font-style: italic;";
			else fontStr += " font-style: normal;";
			// f.Size is emitted as px unchanged.
			fontStr += " font-size: " + f.Size + "px;";
			
			// Align is read as RealValue: 0 is left, 1 center and 2 right; any other value adds no
			// alignment.
			if (_align == "0") fontStr += " text-align: left;";
			if (_align == "1") fontStr += " text-align: center;";
			if (_align == "2") fontStr += " text-align: right;";
			
			var col = ColorLibrary.Instance.GetColor(textcolor);
			// Drops the first two characters of the colour's Name, so a Name such as ff336699
			// becomes #336699.
			fontStr += " color: #" + col.Name.Substring(2) + ";";
			
			css += "#" + textId + " { position: absolute; left: " + x + "px; top: " + y + "px; z-index: " + z + "; white-space: nowrap; }" + nl;
			css += "#" + textId + " .userFont {" + fontStr + " }" + nl;
			css += "#" + textId + " .text { width: " + textWidth + "px; " + (editable ? "cursor: pointer;" : "display: inline-block;") + " }" + nl;
			
			css += "#" + textId + " .okCancel { position: absolute; background-color: #99CCFF; padding: 5px; }" + nl;
			
			content += "<div id='" + textId + "'><span class='userFont'>" + prefix + "</span> " + (editable ? "<input class='text userFont' value='" + text + "' readonly='readonly'/>" + "<div class='okCancel'></div> " : "<span class='text userFont'>" + text + "</span>") + "<span class='userFont'>" + suffix + "</span></div>" + nl;
			
			if (!string.IsNullOrEmpty(_variable)) {
				if ((";" + vars).Contains(";" + _variable + ";") == false) vars += _variable + ";";
			
				// Editable texts update the input's value and plain ones the span's text.
				actualizeState += "if (data.search('" + rn + _variable + "=') != -1) { var val = new RegExp('" + rn + _variable + "=(.*?)" + rn + "').exec(data)[1]; $('#" + textId + " > .text')" + (editable ? ".val" : ".text") + "(val); }" + nl;
			}
			
			if (editable)
				scriptDocumentReady += "addTextEditWindow('#" + textId + "', '" + _variable + "');" + nl;
			
			return true;
		}
		
		/// <summary>
		/// Builds a state button with one image per "|"-separated value, switched by polling the
		/// display variable. It can also get a simple click cycle (Values1 only) or a context menu
		/// (any of Value2..Value17). Fails when values and images cannot be paired.
		/// </summary>
		static bool AddButton(List<string> _images, ObdeNia.Solution.CydevioSolution solution, string prep, ObdeNia.Solution.CydevioComponent component, int baseX, int baseY, Action<string> writeMessage2) {
			Func<string, string> read = name => component.GetVariable(name).Value;
			
			string variable = read("_Variable");
			string actionVariable = read("_ActionVariable");
			
			string _variable = "", _actionVariable = "";
			
			if (!string.IsNullOrEmpty(variable))
				_variable = GetInternalVariableName(solution, prep, variable);
			if (!string.IsNullOrEmpty(actionVariable))
				_actionVariable = GetInternalVariableName(solution, prep, actionVariable);
			
			string[] values = read("Values").Split('|');
			
			// COORDINATES
			int x = component.Base.Location.X - baseX;
			int y = component.Base.Location.Y - baseY;
			
			bool border = ToolFunc.StringToBool(read("Border"));
			int z = int.Parse(read("Z"));

			int width = int.Parse(read("Width"));
			int height = int.Parse(read("Height"));

			List<string> images = read("Images").Split('|').ToList();
			// With a border, missing images repeat the last one: Values "0|1|2" with Images
			// "a.svg" become a, a, a. Without a border the counts must already match.
			if (border && images.Count() > 0 && values.Count() > images.Count())
				images.AddRange(Enumerable.Repeat(images.Last(), values.Count() - images.Count()));
			
			if (values.Count() != images.Count()) {
				writeMessage2("Count of values and count of images differs!");
				return false;
			}
			
			bool comp1 = !string.IsNullOrEmpty(read("Values1"));
			// Range(2, 16) yields positions 2..17, the context menu positions after the first.
			bool comp2 = Enumerable.Range(2, contextMenuButtonsCount - 1).Select(i => "Value" + i).Any(v => !string.IsNullOrEmpty(read(v)));
			
			// The button is clickable only with an action variable and at least one action.
			// Otherwise it gets no pointer cursor and no click script.
			var readOnly = string.IsNullOrEmpty(_actionVariable) || !(comp1 || comp2);
			
			string id = "b" + GetNewGuid() + "_" + read("_Name");
			
			string divStyle = "position: absolute; left: " + x + "px; top: " + y + "px; z-index: " + z + "; width: " + width + "px; height: " + height + "px;";
			
			css += "#" + id + " { " + divStyle + (readOnly ? "" : " cursor: pointer;") + (border ? " padding: 0px" : "") + " }" + nl;
			if (border) css += "#" + id + "_IMG { width: 100%; height: 100%; background-position: center;" + (readOnly ? "" : " cursor: pointer;") + "}" + nl;
			
			// error div is used in both cases
			string div_error = "<div class='" + GetImgClassFromFile(imageError) + "'></div>";
			
			// last img file is default one
			string div_contextMenu = "<div id='" + id + "_CM' class='contextMenu'></div>";
			// div_selected puts the last value's class on the element until the first poll
			// replaces it.
			string div_normal = GetImgClassFromFile(images.Last());
			string div_selected = values.Count() > 0 ? id + "_" + (values.Last()) : "";
			
			// With a border, the image sits in an inner _IMG div inside a .button frame. Without
			// one, the outer div carries the image class itself.
			if (border) {
				content += "<div id='" + id + "' class='button " + div_selected + "'>" + div_error + "<div id='" + id + "_IMG' class='" + div_normal + "'></div></div>" + div_contextMenu + nl;
			} else {
				content += "<div id='" + id + "' class='" + div_normal + " " + div_selected + "'>" + div_error + "</div>" + div_contextMenu + nl;
			}
			
			// =============
			
			if (!string.IsNullOrEmpty(_variable)) {
				if ((";" + vars).Contains(";" + _variable + ";") == false) vars += _variable + ";";
				
				// One if per value, joined with else. Each swaps the image class to images[i] and
				// the value class to id_value, and marks the button selected. An "else" value
				// matches whenever the variable is reported at all and clears selected, so entries
				// after it are never reached.
				var vs = values.Select((v, i) => "if (data.search('" + rn + _variable + "=" + (v == "else" ? "" : v + rn) + "') != -1) { $('#" + id + (border ? "_IMG" : "") + "')" + string.Join("", images.Where((im, i2) => i != i2).Select(im => ".removeClass('" + GetImgClassFromFile(im) + "')").ToArray()) + ".addClass('" + GetImgClassFromFile(images[i]) + "');  $('#" + id + "')" + string.Join("", values.Where((v2, i2) => i != i2).Select(v2 => ".removeClass('" + id + "_" + v2 + "')").ToArray()) + ".addClass('" + id + "_" + v + "'); $('#" + id + "').toggleClass('selected', " + (v == "else" ? "false" : "true") + "); }")
					.ToList();
				
				actualizeState += string.Join(" else ", vs.ToArray()) + nl;
			}
			
			// Simple mode passes the value classes and one "action=value" string per Values1 entry
			// to addSimpleButtonManagement, with an empty string for an empty entry. Values1 "1|0"
			// with action 5/3/2 gives ['5/3/2=1', '5/3/2=0'].
			if (comp1 && !comp2 && !readOnly) {
				string addSimpleButtonManagementRvVar = "[" + string.Join(", ", values.Select(v => "'" + id + "_" + v + "'").ToArray()) + "]";
				string addSimpleButtonManagementAvVar = "[" + string.Join(", ", read("Values1").Split('|').Select(s => "'" + (string.IsNullOrEmpty(s) ? "" : _actionVariable + "=" + s) + "'").ToArray()) + "]";
				scriptDocumentReady += "addSimpleButtonManagement('#" + id + "', " + addSimpleButtonManagementRvVar + ", " + addSimpleButtonManagementAvVar + ");" + nl;
			} else if (comp2 && !readOnly) {
				scriptDocumentReady += "addShowContextMenu('#" + id + "');" + nl;
				
				string image;
				
				image = read("Image1");
				if (!string.IsNullOrEmpty(image)) AddImg(_images, image, true);
				
				// Values1 holds a press value and an optional hold value. Without a hold value the
				// press value is used for both, so "1" gives press 1 and hold 1.
				string[] vals = read("Values1").Split('|');
				string value = vals.Length > 0 ? vals[0] : "";
				string valueHold = vals.Length > 1 ? vals[1] : "";
				if (string.IsNullOrEmpty(valueHold)) valueHold = value;
				
				// Position 1 also receives the button's first image class, in addition to its own
				// menu image.
				if (!string.IsNullOrEmpty(value)) scriptDocumentReady += "addContextMenuItem_1('#" + id + "', " + 1 + ", '" + GetImgClassFromFile(images[0]) + "', '" + _actionVariable + "=" + value + ";', '" + _actionVariable + "=" + valueHold + ";', '" + GetImgClassFromFile(image) + "');" + nl;
				
				// Positions 2..17 may each have a press value, a hold value or both, and both
				// share ImageN.
				for (int j = 2; j <= contextMenuButtonsCount; j++) {
					image = read("Image" + j);
					if (!string.IsNullOrEmpty(image)) AddImg(_images, image, true);
					
					value = read("Value" + j);
					if (!string.IsNullOrEmpty(value)) scriptDocumentReady += "addContextMenuItem('#" + id + "', " + j + ", '" + _actionVariable + "=" + value + ";', '" + GetImgClassFromFile(image) + "');" + nl;
					
					value = read("Value" + j + "Hold");
					if (!string.IsNullOrEmpty(value)) scriptDocumentReady += "addContextMenuItem_Hold('#" + id + "', " + j + ", '" + _actionVariable + "=" + value + ";', '" + GetImgClassFromFile(image) + "');" + nl;
				}
			}
			
			images.ForEach(im => AddImg(_images, im, !readOnly && !border)); // we don't anims cyclic buttons and simple buttons with one image
			
			AddImg(_images, imageError);
			
			return true;
		}
		
		/// <summary>
		/// Builds the slash-separated internal address of a data.xml variable element. It is an
		/// optional p&lt;project_id&gt;/ prefix, then a category code (driver 1, calendar 2, room
		/// 3, person 4, device 5), the structure id, the offset and an optional mask. A room
		/// variable with structure_id 7, offset 12 and no mask gives 3/7/12. Any other category
		/// throws NotImplementedException.
		/// </summary>
		public static string Element2Internal(XElement element) {
			string ret = "";
		
			var project_id = element.Attribute("project_id");
			if (project_id != null) ret += "p" + project_id.Value + "/";
			
			if (element.Attribute(category).Value == VariableCategory.driver.ToString()) ret += "1";
			else if (element.Attribute(category).Value == VariableCategory.calendar.ToString()) ret += calendarInternalName;
			else if (element.Attribute(category).Value == VariableCategory.room.ToString()) ret += "3";
			else if (element.Attribute(category).Value == VariableCategory.person.ToString()) ret += "4";
			else if (element.Attribute(category).Value == VariableCategory.device.ToString()) ret += "5";
			else throw new NotImplementedException();
			
			bool device = element.Attribute(category).Value == VariableCategory.device.ToString();
			
			// Device elements use device_structure_id instead of structure_id; its absence throws
			// with the variable's name.
			if (device && element.Attribute(device_structure_id) == null)
				throw new Exception("Device variable '" + element.Attribute("name").Value + "' does not have attribute '" + device_structure_id + "'. Project compiled with old version of Architekt?");
			
			ret += "/" + element.Attribute(device ? device_structure_id : structure_id).Value;
			ret += "/" + element.Attribute(offset).Value;
			
			var _mask = element.Attribute(mask);
			if (_mask != null) ret += "/" + _mask.Value;
			
			return ret;
		}
		
		/// <summary>
		/// Same result, but any exception, including a missing attribute, yields null so callers
		/// can filter the element out.
		/// </summary>
		public static string Element2Internal2(XElement element) {
			try {
				return Element2Internal(element);
			} catch (Exception) {
				return null;
			}
		}
		
		
		/// <summary>
		/// Cached data.xml shared by every lookup. It is loaded on first use and kept until
		/// ResetInternalVariableNameDoc clears it.
		/// </summary>
		static XDocument internalVariableNameDoc = null;
		
		public static void ResetInternalVariableNameDoc()
		{
			// The next lookup reloads data.xml from disk.
			internalVariableNameDoc = null;
		}
		
		private static void LoadInternalVariableNameDoc(ObdeNia.Solution.CydevioSolution solution)
		{
			if (internalVariableNameDoc == null) {
				string path = solution.SolutionPath + Path.DirectorySeparatorChar + Glob.ServerDir + Path.DirectorySeparatorChar + "data.xml";
				internalVariableNameDoc = XDocument.Load(path);
			}
		}
		
		/// <summary>
		/// Finds the variable element whose name equals prefix + name and converts it. The prefix
		/// selects a linked project's copy of the variable. First throws InvalidOperationException
		/// when no element matches.
		/// </summary>
		public static string GetInternalVariableName(ObdeNia.Solution.CydevioSolution solution, string namePreposition, string variableName)
		{
			LoadInternalVariableNameDoc(solution);
			
			var el = internalVariableNameDoc.Root.Elements(variable).First(e => string.Equals(e.Attribute(name).Value, namePreposition + variableName));
			return Element2Internal(el);
		}
		
		/// <summary>
		/// Room index taken from the room's _RoomName variable: structure_id for local rooms,
		/// room_structure_id when the element carries project_id.
		/// </summary>
		private static string GetInternalRoomIndex(ObdeNia.Solution.CydevioSolution solution, string variableName)
		{
			LoadInternalVariableNameDoc(solution);
			
			var el = internalVariableNameDoc.Root.Elements(variable).First(e => string.Equals(e.Attribute(name).Value, variableName + "._RoomName"));
			if (el.Attribute("project_id") == null)
				return el.Attribute("structure_id").Value;
			else
				return el.Attribute("room_structure_id").Value;
		}
		
		/// <summary>
		/// Builds internal-address-to-names (i2n) and name-to-address (n2i) maps. It loads data.xml
		/// from houseDirectory only when nothing is cached, so a document already cached from the
		/// solution path is used instead.
		/// </summary>
		public static void GetInternal2NameVariablesDict(ObdeNia.Solution.CydevioSolution solution, string houseDirectory, AccessRole role, out Dictionary<string, string[]> i2n, out Dictionary<string, string> n2i, ObdeNia.Solution.CydevioComponent component = null, bool all = false)
		{
			if (internalVariableNameDoc == null) {
				internalVariableNameDoc = XDocument.Load(houseDirectory + Path.DirectorySeparatorChar + "data.xml");
			}
			
			// With a component, only that component's variables are mapped, and names sharing one
			// address are grouped under it.
			if (component != null) {
				var variableNames = component.Variables.Select(p => p.Value.FullName).ToList();
				
				i2n = internalVariableNameDoc.Root.Elements("variable")
					.Where(e => variableNames.Contains(e.Attribute("name").Value))
					.Select(e => new Pair<string, string>(Element2Internal(e), e.Attribute("name").Value))
					.GroupBy(p => p.First)
					.ToDictionary(g => g.First().First, g => g.Select(p => p.Second).ToArray());
				
				// Also maps the first two segments of the first address to the component name: a
				// first key 5/14/3 adds 5/14, and p2/5/14/3 adds p2/5. Dictionary.Add throws if
				// that key already exists.
				if (i2n.Count > 0) i2n.Add(string.Join("/", i2n.First().Key.Split('/').Take(2).ToArray()), new string[] {component.Name});
			} else {
				var variables1 = GetAllVisualisationComponentVariables(solution);
				
				// Without a component, the map skips variables referenced by widget components,
				// the calendar and room categories, and names ending in ._Failure or ._Manual for
				// the Service role. With all set, global-category variables are dropped too; with
				// it unset that filter keeps everything. Elements whose address cannot be built
				// are skipped.
				i2n = internalVariableNameDoc.Root.Elements("variable")
					.Where(e => !all || e.Attribute("category").Value != VariableCategory.@global.ToString())
					.Where(e => !variables1.Contains(e.Attribute("name").Value))
					.Where(e => e.Attribute("category").Value != VariableCategory.calendar.ToString())
					.Where(e => e.Attribute("category").Value != VariableCategory.room.ToString())
					.Where(e => !(role == AccessRole.Service && e.Attribute("name").Value.EndsWith("._Failure")))
					.Where(e => !(role == AccessRole.Service && e.Attribute("name").Value.EndsWith("._Manual")))
					.Select(e => new Pair<string, string>(Element2Internal2(e), e.Attribute("name").Value))
					.Where(p => p.First != null)
					.GroupBy(p => p.First)
					.ToDictionary(g => g.First().First, g => g.Select(p => p.Second).ToArray());
			}
			
			// Inverts i2n. ToDictionary throws if one name appears under two addresses.
			n2i = i2n.SelectMany(p => p.Value.Select(v => new Pair<string, string>(v, p.Key))).ToDictionary(p => p.First, p => p.Second);
		}
		
		/// <summary>
		/// Minimal pair that carries an address and a name through the grouping above.
		/// </summary>
		private struct Pair<K, V>
		{
			public K First;
			public V Second;
			
			public Pair( K first, V second )
			{
				this.First = first;
				this.Second = second;
			}
		}
		
		/// <summary>
		/// Non-empty values of the variable-typed properties of widget components. A null solution
		/// yields an empty list.
		/// </summary>
		private static List<string> GetAllVisualisationComponentVariables(ObdeNia.Solution.CydevioSolution solution)
		{
			if (solution == null) return new List<string>();
			
			var variables = solution.Levels
				.SelectMany(l => l.Components)
				.Where(c => c.Properties.Class == ComponentClass.Widget)
				.SelectMany(c => c.Variables.Values)
				.Where(v => v.ValueType.Name == "variable")
				.Select(v => v.Value)
				.Where(v => !string.IsNullOrEmpty(v))
				.ToList();
			
			return variables;
		}
		
		/// <summary>
		/// Ids handed out on the current page, cleared by ResetGuid before each page.
		/// </summary>
		private static Dictionary<string, string> guids = new Dictionary<string, string>();
		private static int nextGuid = 0;
		
		private static void ResetGuid() {
			nextGuid = 0;
			guids.Clear();
		}
		
		/// <summary>
		/// Returns the next unused counter value as text: 0, 1, 2 and so on within one page.
		/// </summary>
		private static string GetNewGuid() {
			while (guids.ContainsKey(nextGuid.ToString())) nextGuid++;
			string ret = nextGuid.ToString();
			nextGuid++;
			
			guids.Add(ret, "");
			
			return ret;
		}
		
		/// <summary>
		/// Removes everything up to and including the first "|": "light|Lights" gives "Lights".
		/// Names without a bar pass unchanged, and null becomes empty.
		/// </summary>
		private static string GetDisplayName(string name) {
			return Regex.Replace(name ?? "", "^[^\\|]*\\|", "");
		}
		
		/// <summary>
		/// Keeps the text before the first "|" and strips diacritics and whitespace: "light|Lights"
		/// gives "light".
		/// </summary>
		private static string GetImgClassFromText(string str) {
			return Regex.Replace(str, "\\|.*", "").RemoveDiacritics().RemoveWhiteChars();
		}
		
		/// <summary>
		/// Drops the folder and extension, so the class is the same for a bare file name and a full
		/// path. The menus and builders use this for the classes in their markup, and CreateDataUri
		/// uses it for the rule names, so both match for the same file.
		/// </summary>
		private static string GetImgClassFromFile(string file) {
			return Path.GetFileNameWithoutExtension(file).RemoveDiacritics().RemoveWhiteChars();
		}
		
		/// <summary>
		/// Duplicates are allowed here because CreateDataUri removes them. With withHover, a.svg
		/// also adds a_hover.svg.
		/// </summary>
		private static void AddImg(List<string> images, string file, bool withHover = false) {
			images.Add(file);
			
			if (withHover) {
				string ext = Path.GetExtension(file);
				images.Add(file.Substring(0, file.Length - ext.Length) + "_hover" + ext);
			}
		}
		
		/// <summary>
		/// Emits one CSS rule per distinct image, as a base64 data URI. Image library entries take
		/// precedence over files under WebImagesPath. If any image is found in neither place, all
		/// missing names are reported in one message and null is returned.
		/// </summary>
		private static string CreateDataUri(List<string> images, Action<CompilerMessage> writeMessage) {
			var errorFiles = images
				.Distinct()
				.Where(url => !ImageLibrary.Instance.ImageExits(url) && !File.Exists(Glob.WebImagesPath + url))
				.ToList();
			
			if (errorFiles.Count > 0) {
				writeMessage(new CompilerMessage("Files " + string.Join(", ", errorFiles.ToArray()) + " don't exist!"));
				return null;
			}

			var replace = images
				.Distinct()
				.Select(url => {
				       	byte[] contents;
				        if (ImageLibrary.Instance.ImageExits(url)) {
				        	contents = ImageLibrary.Instance.GetImageBytes(url);
				        } else {
							// From here url holds the full path, and the key and type below are
							// derived from it.
							url = Glob.WebImagesPath + url;
							if (!File.Exists(url)) throw new Exception("File \"" + url + "\" not found.");
				        	contents = File.ReadAllBytes(url);
				        }
				       	
						// The CSS class is the file name without extension, diacritics and
						// whitespace, built by GetImgClassFromFile as in the page markup.
						string key = GetImgClassFromFile(url);
						// The extension becomes the MIME subtype; svg is changed to svg+xml.
						string type = Path.GetExtension(url).Substring(1);
						if (type.ToLower().Equals("svg")) type = "svg+xml";
						
						// Hover images attach to the base class's :hover state, so
						// arrow_up_hover.svg yields .arrow_up:hover.
						if (key.EndsWith("_hover")) key = key.Substring(0, key.Length - "_hover".Length) + ":hover";
					    
					    string base64 = Convert.ToBase64String(contents);
					    var datauri = "data:image/" + type + ";base64," + base64;
					    return "." + key + " { background: url(" + datauri + "); background-repeat: no-repeat; }";
				       })
				.ToList()
				;
			
			return string.Join(Environment.NewLine, replace.ToArray());
		}
	}
}
