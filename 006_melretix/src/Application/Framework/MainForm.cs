/*
 * Main application window that hosts document frames in one of three visual styles (tabbed groups,
 * SDI or MDI) and manages workspaces and desktops. It builds the File, View and Window menus and
 * the standard toolbar from attributed user commands, document MIME types and docking plug-ins.
 * Construction creates the first workspace, loads a layout, builds the menus, docking manager,
 * workspace tab strip and status bar, and subscribes to workspace events. OnLoad applies the
 * layout and OnShown reopens the last desktop. Closing runs through WndProc and CloseDesktop,
 * which drive SaveAllWorkspaces, SaveAllDocuments and CloseCurrentWorkspace with user prompts,
 * while MdiChildActivated keeps commands, toolbars, status text and title in step with
 * ActiveMdiForm.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Xml.Serialization;

using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

using Crownwood.Magic.Common;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Docking;

using melretix;
using melretix.Logging;
using melretix.Drawing;
using melretix.Drawing.Printing;
using melretix.Application;
using melretix.Application.Framework;
using melretix.Windows.Forms;
using melretix.Windows.Forms.Collections;
using melretix.Application.Framework.Documents;
using melretix.Windows.Forms.Dialogs;
using melretix.Application.Framework.Documents.Collections;
using melretix.Application.Settings;
using melretix.Application.PlugIns;
using melretix.Application.PlugIns.Collections;
using melretix.Application.Framework.Projects;

using TabControl = Crownwood.Magic.Controls.TabControl;
using TabPage = Crownwood.Magic.Controls.TabPage;
using TabbedGroups = melretix.Windows.Forms.TabbedGroups;


namespace melretix.Application.Framework
{
    /// <summary>
    /// Main form of Application Framework
    /// </summary>
    [CLSCompliant(false)]
    public class MainForm : Frame
    {
      #region Contstruction 
      /// <summary>
        /// Construct MainForm.
        /// </summary>
        public MainForm() {
            // Construction order matters: a workspace must exist before the layout and menu code
            // runs. SetSupportedFeatures must run before CreateMenusAndToolBars reads the feature
            // flags. WindowMenu has to be built before MdiChildActivated is first called near the
            // end.
            try {
                // Create ApplicationFramework default workspace
                Workspace.CreateNewWorkspace(null, this);
                // Load user layout if exists
                // Otherwise
                // Load default layout file if it exists
                String userLayoutFileName = ApplicationConfiguration.CurrentVersionBaseDirectory + @"user.layout";
                // applied stays true when no user layout was loaded, and that triggers loading the
                // default layout. Example: a valid user.layout sets it false and the default is
                // skipped. A corrupt user.layout throws, the exception is swallowed, applied stays
                // true and _default.layout is loaded instead.
                bool applied = true;
                if (File.Exists(userLayoutFileName)) {
                    try {
                        _loaded_layout = melretix.Application.Framework.Layout.LoadFromFile(userLayoutFileName);
                        applied = false;
                    } catch { }
                }
                if (applied) {
                    // False only loads the default layout into _loaded_layout; it is applied later
                    // in OnLoad, once the form and docking manager exist.
                    LoadDefaultLayout(false);
                }
                // Set supported features
                SetSupportedFeatures();
                // Enable visual styles
                System.Windows.Forms.Application.EnableVisualStyles();
                // Add default menu items to document categories
                _document_categories.Add(new DocumentCategoryName(""), new MenuItemWithImage(""));
                // Every MimeTypeAttribute on every document type yields one menu item whose text
                // is the attribute ShortName. OnFileNew_XDocument later uses that text to choose
                // the document type, so a type with two attributes appears twice.
                foreach (Type type in DocumentManager.DocumentTypes) {
                    Object[] attributes = type.GetCustomAttributes(typeof(MimeTypeAttribute), false);
                    foreach (MimeTypeAttribute mimeAttribute in attributes) {
                        MenuItem item = new MenuItemWithImage(mimeAttribute.ShortName, 
                            new EventHandler(OnFileNew_XDocument)
                        );
                        item.Tag = type;
                        // Blank or whitespace-only categories go under the entry keyed by the
                        // empty name added above. A named category gets one submenu, created on
                        // first use and found again through TryGetValue, so two types with the
                        // same category share it.
                        if ((mimeAttribute.Category != null) && (mimeAttribute.Category.Trim() != string.Empty))
                        {
                            MenuItem category = null;
                            _document_categories.TryGetValue(new DocumentCategoryName(mimeAttribute.Category), out category);
                            if (category == null) {
                                // The submenu caption is the trimmed category, while the key is
                                // built from the untrimmed string.
                                category = new MenuItemWithImage(mimeAttribute.Category.Trim());
                                _document_categories.Add(new DocumentCategoryName(mimeAttribute.Category), category);
                            }
                            category.MenuItems.Add(item);
                        }
                        else {
                            // This indexer lookup depends on the empty-name entry added before the
                            // loop.
                            _document_categories[new DocumentCategoryName("")].MenuItems.Add(item);
                        }
                    }
                }
                // Create empty context menu
                this.ContextMenu = new ContextMenu();
                // Get all application commands
                UserCommands = UserCommandCollection.GetUserCommands(this);
                // Initialize component
                this.InitializeComponent();
                // Create dcoking manager
                {
                    // The manager is created after InitializeComponent has set the form's size and
                    // name. It is stored in the DockingManager property, which the View menu code
                    // and ApplyLoadedLayout use.
                    DockingManager manager = new DockingManager(this, Crownwood.Magic.Common.VisualStyle.IDE);
                    DockingManager = manager;
                    // Initialize selected working mode
                    switch (VisualStyle) {
                        case MainFormVisualStyle.Tabbed:
                            // Tabbed mode hosts frames as pages of a fill-docked TabbedGroups
                            // control. Its activation event drives TabbedGroupsMdiChildActivate
                            // instead of the form's own MDI event.
                            _workspace = new TabbedGroups();
                            _workspace.Dock = DockStyle.Fill;
                            _workspace.Style = manager.Style;
                            _workspace.MdiChildActivate +=new EventHandler(TabbedGroupsMdiChildActivate);
                            Controls.Add(_workspace);
                            break;
                        // In SDI mode _workspace stays null, so the docking manager receives a
                        // null inner control and AddFrame just shows each frame as its own window.
                        case MainFormVisualStyle.SDI:
                            // Nothing to initialize
                            break;
                        case MainFormVisualStyle.MDI:
                        default:
                            // MDI mode, and any unlisted value, listens to the form's own
                            // MdiChildActivate event.
                            MdiChildActivate +=new EventHandler(MdiChildActivated);
                            break;
                    }
                    // Hack to prevent flicker when resizing MainForm
                    // and removing bottom border
                    SetStyle(ControlStyles.DoubleBuffer, true);
                    SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                    SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
                    // Set inner control whatever it will be
                    manager.InnerControl = _workspace;

                    // Initialize workspace controls
                    CreateWorkspaceSelector();

                    // Initialize status bar
                    _status_bar = new StatusBar();
                    // The bar docks at the bottom with panels shown. CreateStatusBarPanels, empty
                    // here, lets derived forms add panels before the bar is placed.
                    _status_bar.Dock = DockStyle.Bottom;
                    _status_bar.ShowPanels = true;
                    CreateStatusBarPanels();

                    // Add control here so that it is at the bottom (outer)
                    Controls.Add(StatusBar);

                    // Tab strip visibility follows MultipleWorkspacesSupport, which a derived
                    // SetSupportedFeatures may have switched on earlier.
                    WorkspaceSelector.Visible = MultipleWorkspacesSupport;

                    // Create main menu and main toolbar
                    MainMenu = CreateMenusAndToolBars();
                    // CreateMenusAndToolBars has already filled the static toolbars of
                    // DynamicToolBarManager, so its control is added with its buttons in place.
                    Controls.Add(DynamicToolBarManager.Control);

                    // Activate main menu
                    Menu = MainMenu;

                    // Undelay manager so that it gets proper initial size set
                    manager.OuterControl = StatusBar;

                    // Initialize main menu state
                    MdiChildActivated(this, new EventArgs());

                    // Register event handlers for workspace events
                    Workspace.NewWorkspace += new WorkspaceEventHandler(OnWorkspace_NewWorkspace);
                    // The handler is attached after the first workspace was created at the top of
                    // the constructor, so it is called by hand for Workspace.Current to give that
                    // workspace its selector tab.
                    OnWorkspace_NewWorkspace(new WorkspaceEventArgs(Workspace.Current));
                    Workspace.WorkspaceRemoved +=new WorkspaceEventHandler(Workspace_WorkspaceRemoved);
                }
            } catch (Exception ex) {
                // Any exception during construction is logged and the process is killed outright,
                // so the application never runs on with a partly built main window.
                ExceptionLogger.Default.OnException(ex, false);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Loads the given layout file if it exists. A parse failure is swallowed and leaves
        /// _loaded_layout as it was, which is null when nothing was loaded before.
        /// </summary>
        private void LoadDefaultLayout( String default_layout_file_name ) {
            if (File.Exists(default_layout_file_name)) {
                try {
                    _loaded_layout = melretix.Application.Framework.Layout.LoadFromFile(default_layout_file_name);
                } catch {
                }
            }
        }

        /// <summary>
        /// LoadDefaultLayout loads std layout file which should be in build directory
        /// </summary>
        /// <param name="apply">indicates wether to apply it or load to be applied later</param>
        protected void LoadDefaultLayout( bool apply ) {
            // The default layout is read from the application base directory, unlike user.layout,
            // which lives in the current-version directory.
            String default_layout_file_name = ApplicationConfiguration.ApplicationBaseDirectory + @"_default.layout";
            LoadDefaultLayout( default_layout_file_name );
            // With apply true the layout is applied at once without the correctness check, so a
            // default layout that the docking manager flags is not reloaded again.
            if ( apply ) {
                ApplyLoadedLayout( false );
            }
        }

        /// <summary>
        /// The layout is applied after base.OnLoad, when the handle and docking manager exist. This
        /// is the only call that asks for the correctness check.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Apply loaded layout
            ApplyLoadedLayout(true);
        }
        /// <summary>
        /// Form placement and docking state are applied in separate try blocks, so a failure in the
        /// first does not skip the second, and all errors are swallowed. When the check is
        /// requested and the docking manager reports LayoutMustBeResetted, the default layout
        /// replaces the loaded one.
        /// </summary>
        private void ApplyLoadedLayout(bool checkForLayoutCorrectness) {
            try {
                if (_loaded_layout != null) {
                    _loaded_layout.ApplyToMainForm();
                }
            } catch { }
            try {
                if (_loaded_layout != null) {
                    _loaded_layout.ApplyToMainFormDockingManager();
                    if (checkForLayoutCorrectness && DockingManager.LayoutMustBeResetted) {
                        ResetLayout();
                    }
                }
            } catch { }
        }
        /// <summary>
        /// Reloads _default.layout and applies it with the check off, so this cannot recurse. If
        /// the file is missing or unreadable, the layout already applied stays.
        /// </summary>
        private void ResetLayout() {
            String defaultLayoutFileName = ApplicationConfiguration.ApplicationBaseDirectory +
                                           @"_default.layout";
            if (File.Exists(defaultLayoutFileName)) {
                try {
                    _loaded_layout = melretix.Application.Framework.Layout.LoadFromFile(defaultLayoutFileName);
                    ApplyLoadedLayout(false);
                } catch {
                }
            }
        }
        /// <summary>
        /// Desktop restoring waits until the form is first shown, after OnLoad applied the layout.
        /// In simplified desktop mode the fixed default desktop file is used, seeded once from the
        /// initial default desktop when the user's copy does not yet exist. Otherwise the last
        /// desktop file name from the settings is used.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if ( ApplicationSettings.Current.LoadLastDesktopAtStartup )
            {
                String desktopFileName = null;
                if (ApplicationSettings.Current.SimplifiedDesktopSupport)
                {
                    if (!File.Exists(ApplicationConfiguration.DefaultDesktopFileName) &&
                        File.Exists(ApplicationConfiguration.InitialDefaultDesktopFileName))
                    {
                        File.Copy(ApplicationConfiguration.InitialDefaultDesktopFileName,
                                  ApplicationConfiguration.DefaultDesktopFileName);
                    }
                    desktopFileName = ApplicationConfiguration.DefaultDesktopFileName;
                }
                else
                {
                    desktopFileName = ApplicationSettings.Current.LastDesktopFileName;
                }
                // A null or missing file, for example when no desktop was ever saved, skips
                // loading.
                if (desktopFileName != null && File.Exists(desktopFileName))
                {
                    try
                    {
                        // With a non-null name LoadDesktop shows no dialog. Load failures are
                        // swallowed here, so startup goes on with an empty desktop.
                        LoadDesktop(desktopFileName);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #region Components, fields and properties
        static MainForm() {
        }
        /// <summary>
        /// Allows derived forms to set supported features before menus are built
        /// </summary>
        protected virtual void SetSupportedFeatures() {
        }
        /// <summary>
        /// Component intialization method
        /// </summary>
        protected virtual void InitializeComponent() {
            this.AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.SlateGray;
            this.ClientSize = new Size(500, 500);
            this.MinimumSize = new Size(250, 250);
            this.Name = "MainForm";
            this.Text = "Untitled MainForm";
        }
        /// <summary>
        /// Special main menu item or null
        /// </summary>
        protected MainMenu MainMenu = new MainMenu();
        /// <summary>
        /// Dynamic manager, provides object to work with dynamic toolbars (switching programmatically, for example).
        /// </summary>
        protected DynamicToolBarManager DynamicToolBarManager = new DynamicToolBarManager();
        /// <summary>
        /// These flags are read by CreateMenusAndToolBars, and each decides whether the matching
        /// File menu item is created. Open and Save also decide their toolbar buttons. Derived
        /// forms set them in SetSupportedFeatures, which runs before the menus are built.
        /// DesktopSupport also decides whether MakeTitle shows the desktop name.
        /// </summary>
        protected bool FileNewMenu = true;
        protected bool FileOpenMenu = true;
        protected bool FileSaveMenu = true;
        protected bool FileSaveAsMenu = true;
        protected bool FileSaveAllMenu = true;
        protected bool FileSaveAsTemplateMenu = false;
        protected bool DesktopSupport = false;
        protected bool _allowContextMenu = true;
        protected bool _customContextMenu;

        private bool _project_support = true;
        /// <summary>
        /// When on, New Project is added to the standard toolbar and to the New submenu.
        /// </summary>
        protected bool ProjectSupport
        {
            get
            {
                return _project_support;
            }
            set
            {
                _project_support = value;
            }
        }


        private bool _printing_support = true;
        /// <summary>
        /// Decides whether Page Setup, Print and Print with Preview are added to the File menu. The
        /// two print toolbar buttons are added either way.
        /// </summary>
        protected bool PrintingSupport
        {
            get
            {
                return _printing_support;
            }
            set
            {
                _printing_support = value;
            }
        }

        private bool _ShowPrintingMenuAsSubmenu = true;
        /// <summary>
        /// Picks both the menu shape and how OnFileMenuPopup treats a form that cannot print:
        /// disabled items inside a Printing submenu, or hidden items placed directly in File.
        /// </summary>
        protected bool ShowPrintingMenuAsSubmenu {
            get {
                return _ShowPrintingMenuAsSubmenu;
            }
            set {
                _ShowPrintingMenuAsSubmenu = value;
            }
        }


        /// <summary>
        /// Maps category names to menu items and is filled in the constructor. The empty-name entry
        /// collects uncategorized document types and is expected at index 0 when menus are built,
        /// so DocumentCategoryName ordering must put the empty name first. The map is also handed
        /// to NewDocumentForm.
        /// </summary>
        private SortedList<DocumentCategoryName, MenuItem> _document_categories = 
            new SortedList<DocumentCategoryName, MenuItem>();
        /// <summary>
        /// Holds optional commands
        /// </summary>
        protected UserCommandCollection UserCommands;

        /// <summary>
        /// Workspaces toolbar
        /// </summary>
        private Crownwood.Magic.Controls.TabControl _workspace_selector;

        /// <summary>
        /// Statusbar instance
        /// </summary>
        private StatusBar _status_bar;
        /// <summary>
        /// Docking images for statusbar and workbench
        /// </summary>
        protected ImageList _docking_contents_images;

        /// <summary>
        /// Shared by every MainForm instance; the constructor reads it once to choose how frames
        /// are hosted.
        /// </summary>
        private static MainFormVisualStyle _visual_style;
        public static MainFormVisualStyle VisualStyle {
            get {
                return _visual_style;
            }
            set {
                _visual_style = value;
            }
        }
        /// <summary>
        /// tabbed workspace
        /// </summary>
        protected TabbedGroups _workspace;

        /// <summary>
        /// May we create more that one workspace
        /// </summary>
        protected bool MultipleWorkspacesSupport = false; 

        // Workspaces utils
        private MenuItem WindowMenu;
        /// <summary>
        /// Initial folders for the workspace and desktop file dialogs. Null or empty leaves the
        /// dialog's own default folder.
        /// </summary>
        protected string DefaultWorkspacesPath = null;

        protected string DefaultDesktopsPath = null;
        /// <summary>
        /// Desktop provides facilities for work with global frames objects and full size desktops
        /// </summary>
        private Desktop _desktop = new Desktop();
        public Desktop Desktop {
            get {
                return _desktop;
            }
        }

        /// <summary>
        /// Loaded layout options
        /// </summary>
        private Layout _loaded_layout;

        /// <summary>
        /// Force close flag
        /// </summary>
        private bool _force_application_closing;

        /// <summary>
        /// The active document frame as this form tracks it. It is set from ActiveMdiChild in MDI
        /// mode, from the selected tab page in tabbed mode, and by AddFrame for each new frame.
        /// Print commands and Ctrl+F4 read it rather than ActiveMdiChild.
        /// </summary>
        public Form ActiveMdiForm;

        private MainMenu _main_menu_copy;

        /// <summary>
        /// True only while TabbedGroupsMdiChildActivate runs. It tells MdiChildActivated not to
        /// clear ActiveMdiForm just because ActiveMdiChild is null.
        /// </summary>
        private bool _tabbed_group_mdi_child_is_active;
        #endregion

        #region Main menu initializing routines (also toolbars, if support is set)

        /// <summary>
        /// Print command state is refreshed whenever the menu bar is entered, so the File menu
        /// matches the current ActiveMdiForm.
        /// </summary>
        protected override void OnMenuStart(EventArgs e) {
            base.OnMenuStart(e);
            OnFileMenuPopup(this, e);
        }

        /// <summary>
        /// Updates printing commands state according to active form
        /// </summary>
        public virtual void OnFileMenuPopup(Object sender, EventArgs e) {
            // printable is true only when ActiveMdiForm exists and implements IPrintable.
            bool printable = ActiveMdiForm != null && ActiveMdiForm is IPrintable;
            // Example: with the submenu on and no printable form, the three items stay visible but
            // disabled; with it off they are hidden. The early return leaves Visible untouched in
            // submenu mode.
            if (ShowPrintingMenuAsSubmenu) {
                UserCommands["File.PageSetup"].Enabled = printable;
                UserCommands["File.Print"].Enabled = printable;
                UserCommands["File.PrintWithPreview"].Enabled = printable;
                return;
            }
            UserCommands["File.PageSetup"].Visible = printable;
            UserCommands["File.Print"].Visible = printable;
            UserCommands["File.PrintWithPreview"].Visible = printable;
        }

        /// <summary>
        /// Create menu
        /// </summary>
        protected virtual MainMenu CreateMenusAndToolBars() {
            // Each call builds a new MainMenu. The static and dynamic toolbar lists are cleared
            // first, so a rebuild does not duplicate buttons.
            MainMenu mainMenu = new MainMenu();
            MenuBuilder menu = new MenuBuilder(mainMenu);
            UserCommandCollection commands = this.UserCommands;
            if (DynamicToolBarManager.StaticToolBars != null) {
                // Clear existing toolbars
                DynamicToolBarManager.StaticToolBars.Clear();
            }
            if (DynamicToolBarManager.DynamicToolBars != null) {
                DynamicToolBarManager.DynamicToolBars.Clear();
            }
            ToolBarBuilder toolBar = new ToolBarBuilder(DynamicToolBarManager.StaticToolBars);
            // Start standard toolbar
            toolBar.StartToolBar("Standard");

            // The standard toolbar gets New Project, Open and Save as the flags allow, then one
            // separator if Open or Save was added.
            if (ProjectSupport) {
                toolBar.Add(commands["File.NewProject"]);
            }
            if (FileOpenMenu) {
                toolBar.Add(commands["File.Open"]);
            }
            if (FileSaveMenu) {
                toolBar.Add(commands["File.Save"]);
            }
            if (FileOpenMenu || FileSaveMenu) {
                toolBar.AddSeparator();
            }

            // The CreateMainMenuItem hook is called before File, View and Window and once at the
            // end. Each call passes the item count of menu.UnderlyingMenu at that moment, so
            // derived forms can add top-level menus at those points.
            CreateMainMenuItem(menu, menu.UnderlyingMenu.MenuItems.Count);
            // File menu
            menu.StartMenu("&File");
            if (FileNewMenu) {
                menu.StartMenu("&New");
                menu.Add(commands["File.NewWindow"]);
                menu.AddSeparator();
                if (MultipleWorkspacesSupport)
                {
                    menu.Add(commands["File.NewWorkspace"]);
                    menu.AddSeparator();
                }
                if (ProjectSupport) {
                    menu.Add(commands["File.NewProject"]);
                    menu.AddSeparator();
                }
                
                // Adds a drop-down toolbar button using image 0 of the strip. Clicking the button
                // itself runs OnFileNewWindow, and its drop-down gets the same document items as
                // the New submenu.
                MenuBuilder documentItem = toolBar.AddMenu(
                      "StandardIcons16.tif",
                      0,
                      "New Document",
                      new EventHandler(OnFileNewWindow)
                );
                // Index 0 is taken as the uncategorized entry, so its items are added flat; each
                // later entry is a category submenu added whole. Items are cloned twice because a
                // WinForms MenuItem belongs to one parent: one copy for the menu, one for the
                // toolbar drop-down. Example: entries "" with A and B, then "Charts" → New shows
                // A, B and a Charts submenu.
                for (int i = 0; i < _document_categories.Count; i++) {
                    if (i > 0) {
                        MenuItem item = _document_categories.Values[i];
                        menu.Add((MenuItem) item.CloneMenu());
                        documentItem.Add((MenuItem) item.CloneMenu());
                    }
                    else {
                        for (int j = 0; j < _document_categories.Values[i].MenuItems.Count; j++) {
                            MenuItem item = _document_categories.Values[i].MenuItems[j];
                            menu.Add((MenuItem) item.CloneMenu());
                            documentItem.Add((MenuItem) item.CloneMenu());
                        }
                    }
                }
                
                menu.EndMenu();
            }
            if (FileOpenMenu) {
                menu.Add(commands["File.Open"]);
            }
            // Close is always added. It ends this method disabled, and MdiChildActivated enables
            // it once a frame is active.
            menu.Add(commands["File.Close"]);
                        menu.AddSeparator();

            if (FileSaveMenu) {
                menu.Add(commands["File.Save"]);
            }
            if (FileSaveAsMenu) {
                menu.Add(commands["File.SaveAs"]);
            }
            if (FileSaveAllMenu) {
                menu.Add(commands["File.SaveAll"]);
            }
            // A separator follows the save group only if at least one save item was added.
            if (FileSaveMenu || FileSaveAsMenu || FileSaveAllMenu) {
                menu.AddSeparator();
            }

            if (FileSaveAsTemplateMenu) {
                menu.Add(commands["File.SaveAsTemplate"]);
                menu.AddSeparator();
            }

            // Workspace commands are added whether or not MultipleWorkspacesSupport is on.
            menu.Add  (commands["File.OpenWorkspace"]);
            menu.Add  (commands["File.CloseWorkspace"]);
            menu.AddSeparator();
            menu.Add  (commands["File.SaveWorkspace"]);
            menu.Add(commands["File.SaveWorkspaceAs"]);
            menu.AddSeparator();

            if (DesktopSupport)
            {
                // The Desktop submenu uses OnDesktopMenuPopup as its popup handler, so Save and
                // Close states are refreshed each time it opens.
                menu.StartMenu(
                    menu.MenuItem("&Desktop")[
                    null,
                    new EventHandler(OnDesktopMenuPopup)]
                );
                // Add menu items 
                menu.Add  (commands["File.OpenDesktop"]);
                menu.Add  (commands["File.CloseDesktop"]);
                menu.AddSeparator();
                menu.Add(commands["File.SaveDesktop"]);
                menu.Add(commands["File.SaveDesktopAs"]);
                menu.EndMenu();
                menu.AddSeparator();
            }

            // Printing items go into a Printing submenu or straight into File. This matches the
            // Enabled or Visible choice in OnFileMenuPopup.
            if ( PrintingSupport ) {
                if ( ShowPrintingMenuAsSubmenu ) {
                    menu.StartMenu( menu.MenuItem( "&Printing" ) );
                }
                menu.Add(commands["File.PageSetup"]);
                menu.Add(commands["File.Print"]);
                menu.Add(commands["File.PrintWithPreview"]);
                if ( ShowPrintingMenuAsSubmenu ) {
                    menu.EndMenu();
                }
                menu.AddSeparator();
            }

            menu.Add(commands["File.Exit"]);
            // The hook runs while the File menu is still open in the builder, after Exit, so a
            // derived form can append to or change File.
            ModifyMainMenuItem(menu, menu.UnderlyingMenu.MenuItems.Count);
            menu.EndMenu();

            CreateMainMenuItem(menu, menu.UnderlyingMenu.MenuItems.Count);

            // View menu
            menu.StartMenu("&View");
            // Plug-ins marked with DockingPanelAttribute become dockable panels with View menu
            // entries.
            PlugInInfoCollection plugInList = melretix.Application.PlugIns.PlugIns.GetPlugInsFromCache(typeof(DockingPanelAttribute), false);
            // Printing buttons
            toolBar.AddSeparator();
            toolBar.Add(commands["File.Print"]);
            toolBar.Add(commands["File.PrintWithPreview"]);
            toolBar.AddSeparator();

            // Each plug-in is instantiated once, here, and registered with the docking manager
            // under its control Name. The View item finds the panel again by that name, so names
            // must be distinct. With an IconImageAttribute, the panel, menu item and a new toolbar
            // button all get the icon. Without one, only a plain menu item is created and no
            // button.
            foreach (PlugInInfo item in plugInList) {
                Control instance = item.CreateInstance() as Control;
                object dockingPanelAttribute = item.GetCustomAttribute(typeof(DockingPanelAttribute), false);
                object iconImageAttribute =
                    item.GetCustomAttribute(typeof(IconImageAttribute), false);
                if (iconImageAttribute != null) {
                    // Create necessary infrastructure for control
                    System.Drawing.Image iconImage = ((IconImageAttribute) iconImageAttribute).IconImage;
                    Content contentPanel = new Content(this.DockingManager, instance, instance.Name);
                    contentPanel.Image = iconImage;
                    DockingManager.Contents.Add(contentPanel);
                    // Create a Image menu item
                    MenuItemWithImage mi=new MenuItemWithImage(instance.Name, new EventHandler(OnView_ShowXWindow));
                    menu.Add(mi);
                    mi.Image=iconImage;
                    // Create ToolBar button
                    toolBar.Add(new ConfigurableToolBarButton(instance.Name)[iconImage][new EventHandler(OnToolBar_ShowXWindow)]);
                    // Clear memory for next iteration
                    iconImageAttribute = null;
                    // Next item processing
                    continue;
                }
                DockingManager.Contents.Add(instance, instance.Name);
                menu.Add(new MenuItemWithImage(instance.Name, new EventHandler(OnView_ShowXWindow)));
            }
            menu.EndMenu();

            CreateMainMenuItem(menu, menu.UnderlyingMenu.MenuItems.Count);
            // Window Menu
            WindowMenu = menu.StartMenu("&Window");
            menu.Add(commands["Window.Cascade"]);
            menu.Add(commands["Window.Horizontal"]);
            menu.Add(commands["Window.Vertical"]);
            // MdiList makes WinForms append the open MDI child windows to the Window menu.
            WindowMenu.MdiList = true;
            menu.EndMenu();

            CreateMainMenuItem(menu, menu.UnderlyingMenu.MenuItems.Count);
            // Finish toolbar
            toolBar.EndToolBar();

            // Weed the toolbar
            commands["File.Close"].Enabled = false;
            commands["File.CloseWorkspace"].Enabled = true;

            return mainMenu;
        }

        /// <summary>
        /// Save Desktop is disabled in simplified desktop mode, where CloseDesktop writes the
        /// default desktop file itself. Close Desktop is disabled while IsDesktopEmpty is true.
        /// </summary>
        public void OnDesktopMenuPopup(Object sender, EventArgs e)
        {
            UserCommands["File.SaveDesktop"].Enabled = !ApplicationSettings.Current.SimplifiedDesktopSupport;
            UserCommands["File.CloseDesktop"].Enabled = !IsDesktopEmpty;
        }

        /// <summary>
        /// CreateMenu allows to change main menu of application, inherited from ApplicationFramework.MainForm class.
        /// This method is called before default menu initialization.
        /// </summary>
        /// <param name="menu">Main menu builder.</param>
        /// <param name="itemNumber">Actual menu item number.</param>
        protected virtual void CreateMainMenuItem(MenuBuilder menu, int itemNumber) {
        }
        /// <summary>
        /// ModifyMenu allows to change main menu of application, inherited from ApplicationFramework.MainForm class.
        /// This method is called after default menu initialization.
        /// </summary>
        /// <param name="menuItem">Main menu builder.</param>
        /// <param name="itemNumber">Actual menu item number.</param>
        protected virtual void ModifyMainMenuItem(MenuBuilder menuItem, int itemNumber) {
        }
        #endregion

        #region Status bar initializing routines
        /// <summary>
        /// Routines for Statusbar initialization
        /// </summary>
        protected StatusBar StatusBar {
            get {
                return _status_bar;
            }
        }
        protected virtual void CreateStatusBarPanels() {
        }
        #endregion

        #region Workspaces controls
        /// <summary>
        /// Workspace control set intialization routines
        /// </summary>
        protected TabControl WorkspaceSelector 
        {
          get
          {
              return _workspace_selector;
          }
        }
        
        /// <summary>
        /// Disables switching between workspaces.
        /// Usefull for framework operation mode where only one current workspace allowed.
        /// </summary>
        public void DisableWorkspaceSelection() 
        {
          // Requires CreateWorkspaceSelector to have run first, which the constructor does.
          WorkspaceSelector.Enabled = false;
        }
        
        /// <summary>
        /// Enables switching between workspaces.
        /// </summary>
        public void EnableWorkspaceSelection() 
        {
          WorkspaceSelector.Enabled = true;
        }
        /// <summary>
        /// Builds the bottom tab strip, one tab per workspace. Picking a tab makes its workspace
        /// current. Any change of the current workspace, from whatever source, refreshes menus and
        /// title through MdiChildActivated.
        /// </summary>
        protected virtual void CreateWorkspaceSelector()
        {   
          
            _workspace_selector=new TabControl();
            _workspace_selector.Dock=DockStyle.Bottom;
            _workspace_selector.Height=19;
            _workspace_selector.Style=Crownwood.Magic.Common.VisualStyle.IDE;
            _workspace_selector.ShrinkPagesToFit=false;
            _workspace_selector.ShowArrows=true;

            WorkspaceSelector.SelectionChanged+=new EventHandler(WorkspaceSelector_SelectionChanged);
            
            Workspace.CurrentChanged+=new WorkspaceEventHandler(Workspace_CurrentChanged);

            Controls.Add(WorkspaceSelector);

        }
        
        /// <summary>
        /// A tab page bound to one Workspace. It subscribes to the static WorkspaceChanged event;
        /// when the event concerns its own workspace, it takes the new WorkspaceName as its title.
        /// </summary>
        private class WorkspaceTabPage:TabPage
        {
            
            public Workspace TabWorkspace;
          
            public WorkspaceTabPage(Workspace workspace):base(workspace.WorkspaceName) 
            {
              TabWorkspace=workspace;
                        
              Workspace.WorkspaceChanged+=new WorkspaceEventHandler(Workspace_WorkspaceChanged);
            }
            
            // onworkspacechanged
            private void Workspace_WorkspaceChanged(WorkspaceEventArgs e)
            {
              if (TabWorkspace==(Workspace) e.Workspace)
              {
                  Title=TabWorkspace.WorkspaceName;
                  // Refreshing the parent strip repaints it so the new title shows.
                  Parent.Refresh();
              }
            }
        }
        
        // Add tab for the new workspace and select it
        private void OnWorkspace_NewWorkspace(WorkspaceEventArgs e)
        {
            // A new workspace gets a tab, which is selected at once.
            WorkspaceSelector.SelectedTab=WorkspaceSelector.TabPages.Add(new WorkspaceTabPage(e.Workspace));
        }

        private void WorkspaceSelector_SelectionChanged(object sender, System.EventArgs e)
        {
            // The cast assumes every tab is a WorkspaceTabPage, which holds for tabs added by this
            // class.
            Workspace.Current=((WorkspaceTabPage)WorkspaceSelector.SelectedTab).TabWorkspace;
        }
        
        public void UpdateWorkspaceSelector()
        {
          // Brings the tab strip in line with Workspace.Current after it changed elsewhere. If the
          // selected tab already shows the current workspace nothing happens. Otherwise the first
          // tab bound to it is selected, and no match leaves the selection as is.
          if (WorkspaceSelector!=null && ((WorkspaceTabPage)WorkspaceSelector.SelectedTab).TabWorkspace!=Workspace.Current)
          for (int i=0; i<WorkspaceSelector.TabPages.Count; i++)
            if ( ((WorkspaceTabPage)WorkspaceSelector.TabPages[i]).TabWorkspace==Workspace.Current )
            {
                WorkspaceSelector.SelectedIndex=i;
                return;
            }
        }
        #endregion

        #region Memu item handlers

        /// <summary>
        /// File.Exit command handler.
        /// Exit application.
        /// </summary>
        [UserCommand("File.Exit")]
        public void OnFileExit(object sender, EventArgs e) {
            // Form.Close sends WM_CLOSE, so exiting goes through the desktop closing logic in
            // WndProc.
            Close();
        }

        /// <summary>
        /// Create new workspace
        /// </summary>
        [UserCommand("File.NewWorkspace")]
        public void OnFileNewWorkspace(object sender, EventArgs e) {
            Workspace.CreateNewWorkspace(null, this);
        }

        /// <summary>
        /// File.New.NewWindow command handler method.
        /// Intitialize new window.
        /// </summary>
        [UserCommand("File.NewWindow")]
        public void OnFileNewWindow(object sender, EventArgs e) {
            RunNewDocumentForm();
        }
        /// <summary>
        /// The parameterless RunNewDocumentForm passes this as the preselected short name to
        /// NewDocumentForm. It is null here, and derived forms may return a ShortName instead.
        /// </summary>
        public virtual String DefaultNewDocumentTypeShortName {
            get {
                return null;
            }
        }
        public void RunNewDocumentForm() {
            this.RunNewDocumentForm(DefaultNewDocumentTypeShortName, false);
        }
        /// <summary>
        /// Creates a document frame directly or through the New dialog. When
        /// forceCreateIfNoTemplatesAvailable is set and the named type has zero templates, the
        /// frame is built from the short name without the dialog. If that gives null, and in every
        /// other case, the dialog runs. OK with a template loads it and detaches it from the
        /// template path; OK without one builds an empty frame.
        /// </summary>
        public void RunNewDocumentForm(String documentShortName, Boolean forceCreateIfNoTemplatesAvailable) {
            NewDocumentForm form = new NewDocumentForm(_document_categories, documentShortName);
            form.Text = "New Window";
            Frame childFrame = null;
            if (forceCreateIfNoTemplatesAvailable && (form.TemplatesAvailableForSpecifiedDocumentType == 0)) {
                childFrame = DocumentViewFrameManager.ConstructFormDocumentShortName(documentShortName);
            }
            if ((childFrame == null) && (form.ShowDialog(this) == DialogResult.OK)) {
                if (form.Template != null) {
                    try {
                        Document document = DocumentManager.Load(form.Template.TemplateFullPath);
                        document.SetFullPath(null);
                        childFrame = DocumentViewFrameManager.ConstructFromDocumentType(document.GetType(), document);
                    } catch (Exception e1) {
                        // Template load failures are reported and leave childFrame null, so
                        // nothing is added.
                        MessageBox.Show(
                            "Can't create document from template:\n" + e1.Message,
                            "Error Creating New Document"
                        );
                    }
                }
                else {
                    childFrame = DocumentViewFrameManager.ConstructFormDocumentShortName(form.SelectedDocumentShortName);
                }
            }
            if (childFrame != null) {
                // InLoading brackets AddFrame and the PreviousSize assignment. The height is then
                // bumped by one pixel and back, which gives two real size changes so the frame
                // lays itself out at its final size before RunOnResize. Example: 600x400 becomes
                // 600x401, then 600x400 again.
                childFrame.InLoading = true;
                AddFrame(childFrame);
                childFrame.PreviousSize = new Size(1280, 1024);
                childFrame.InLoading = false;
                childFrame.Size = new Size(
                        childFrame.Size.Width, 
                        childFrame.Size.Height + 1
                );
                childFrame.Size = new Size(
                        childFrame.Size.Width, 
                        childFrame.Size.Height - 1
                );
                childFrame.RunOnResize();
                
            }
        }
        [UserCommand("File.NewProject")]
        public void OnFileNewProject(Object sender, EventArgs e) {
            // Workspace.SaveDocument decides whether the new project is kept, and only a saved
            // project is listed. If a project with the same full path is already in
            // Workspace.Projects, it gets FireProjectChanged instead of being added twice.
            Project newProject = new Project();
            if (Workspace.SaveDocument(newProject)) {
                for (int i = 0; i < Workspace.Projects.Count; i++) {
                    if (Workspace.Projects[i].FullPath == newProject.FullPath) {
                        Workspace.Projects[i].FireProjectChanged();
                        return;
                    }
                }
                Workspace.Projects.Add(newProject);
            }
        }
        protected virtual bool ForceShowNewDocumentDialog { 
            get {
                return true;
            }
        }
        /// <summary>
        /// sender is a cloned document menu item whose Text is a MimeType ShortName. With
        /// ForceShowNewDocumentDialog true, as by default, the New dialog opens on that type, or is
        /// skipped when the type has no templates. Otherwise the frame is built directly: singleton
        /// frames open detached according to their own IsDetachedFrame, others attached, and a null
        /// frame does nothing.
        /// </summary>
        public void OnFileNew_XDocument(Object sender, System.EventArgs e) {
            MenuItem item = sender as MenuItem;
            if (!ForceShowNewDocumentDialog) {
                Frame childForm = DocumentViewFrameManager.ConstructFormDocumentShortName(item.Text);
                if (childForm != null) {
                    AddFrame(childForm, childForm.IsSingleton ? childForm.IsDetachedFrame : false);
                    return;
                }
            }
            else {
                RunNewDocumentForm(item.Text, true);
            }
        }
        /// <summary>
        /// File.Open command handler method.
        /// Allows to open document.
        /// </summary>
        [UserCommand("File.Open")]
        public void OnFileOpen(object sender, EventArgs e) {
            // The dialog offers every registered document type. Only the first opened document is
            // added to the workspace, and an empty result after OK is reported as an error.
            OpenDocumentDialog openDialog = new OpenDocumentDialog();
            openDialog.DocumentsToOpen.AddRange(DocumentManager.DocumentTypes);
            if (openDialog.ShowDialog() == DialogResult.OK) {
                if (openDialog.Documents.Count == 0) {
                    MessageBox.Show(
                            this,
                            "Can't open file",
                            "Error",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                    );
                    return;
                }
                Document document = (Document) openDialog.Documents[0];
                Workspace.AddDocument(document);
            }
        }

        [UserCommand("File.Close")]
        public void OnFileClose(object sender, EventArgs e) {
            // A tabbed-views frame closes only its current view; any other frame closes entirely.
            // No active child means nothing happens.
            FrameWithView actualForm = (FrameWithView) ActiveMdiChild;
            if (actualForm != null) {
                if (!(actualForm is FrameWithTabbedViews)) {
                    actualForm.Close();
                }
                else {
                    FrameWithTabbedViews mdiChildContainer = actualForm as FrameWithTabbedViews;
                    mdiChildContainer.CloseCurrentView();
                }
            }
        }
        [UserCommand("File.Save")]
        public void OnFileSave(object sender, EventArgs e) {
            FrameWithView actualForm = (FrameWithView) ActiveMdiChild;
            if ( actualForm != null ) {
                actualForm.SaveDocument();
            }
        }
        [UserCommand("File.SaveAs")]
        public void OnFileSaveAs(object sender, EventArgs e) {
            FrameWithView actualForm = (FrameWithView) ActiveMdiChild;
            if ( actualForm!=null ) {
                actualForm.SaveDocumentAs();
            }
        }
        [UserCommand("File.SaveAll")]
        public void OnFileSaveAll(object sender, EventArgs e) {
            // Unsaved documents are saved straight away without asking.
            SaveAllDocuments(false);
        }

        [UserCommand("File.SaveAsTemplate")]
        public void OnFileSaveAsTemplate(object sender, EventArgs e) {
            FrameWithView actualForm = (FrameWithView) ActiveMdiChild;
            if ( actualForm!=null ) {
                actualForm.SaveDocumentAsTemplate();
            }
        }
        /// <summary>
        /// File.Open_Workspace command handler method.
        /// Allows to open workspace.
        /// </summary>
        [UserCommand("File.OpenWorkspace")]
        public void OnFileOpenWorkspace(object sender, EventArgs e) {
            // Open workspace
            try 
            {
                // A null name makes LoadWorkspace show an open dialog. FileNotFoundException is
                // caught before IOException because it derives from it. Each error path clears
                // Workspace.FileName.
                LoadWorkspace(null);
            } 
            catch ( FileNotFoundException ) 
            {
                MessageBox.Show(
                    "Nothing to load!",
                    "Workspace Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            } 
            catch ( IOException ex ) 
            {
                MessageBox.Show(
                    "File error!\n" + ex.ToString(), 
                    "Workspace Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            } 
			catch ( Exception ex ) 
			{
                MessageBox.Show(
                    "Error loading workspace. Maybe file is corrupt.\n" + ex.Message, 
                    "Workspace Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            }
        }

        [UserCommand("File.CloseWorkspace")]
        public void OnFileCloseWorkspace(object sender, EventArgs e) {
            CloseCurrentWorkspace();
        }
        /// <summary>
        /// File.Save_Workspace command handler method.
        /// Allows to save workspace.
        /// </summary>
        [UserCommand("File.SaveWorkspace")]
        public void OnFileSaveWorkspace(object sender, EventArgs e) {
            // Save file.
            try 
            {
                // A null FileName, for a workspace never saved, makes SaveWorkspace show a save
                // dialog. Only the generic exception path clears Workspace.FileName afterwards.
                SaveWorkspace(Workspace.FileName);
            } 
            catch ( IOException ex ) 
            {
                MessageBox.Show(
                    "File error!\n" + ex.ToString(), 
                    "Workspace Save Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            } 
            catch ( Exception ex ) 
            {
                MessageBox.Show(
                    "Error saving workspace. Maybe file is corrupt.\n" + ex.Message, 
                    "Workspace Save Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            }
        }
        /// <summary>
        /// File.Save_Workspace_As command handler method.
        /// Allows to save workspace to file.
        /// </summary>
        [UserCommand("File.SaveWorkspaceAs")]
        public void OnFileSaveWorkspaceAs(object sender, EventArgs e) {
            // Save file.
            try 
            {
                // Null always shows the save dialog, which gives Save As behaviour. Only
                // IOException is caught here.
                SaveWorkspace(null);
            } 
            catch ( IOException ex ) 
            {
                MessageBox.Show
                (
                    ex.ToString(), 
                    "Save error!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }
        [UserCommand("File.OpenDesktop")]
            public void OnFileOpenDesktop(Object sender, EventArgs e)
        {
            // Open Desktop
            try 
            {
                // LoadDesktop(null) first closes the current desktop and then shows an open
                // dialog. Errors are reported by type, as for workspaces.
                LoadDesktop(null);
            } 
            catch ( FileNotFoundException ) 
            {
                MessageBox.Show(
                    "Nothing to load!",
                    "Desktop Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            } 
            catch ( IOException ex ) 
            {
                MessageBox.Show(
                    "File error!\n" + ex.ToString(), 
                    "Desktop Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            } 
            catch ( Exception ex ) 
            {
                MessageBox.Show(
                    "Error loading desktop. Maybe file is corrupt.\n" + ex.Message, 
                    "Desktop Load Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Workspace.FileName = null;
                return;
            }
        }

        [UserCommand("File.CloseDesktop")]
            public void OnFileCloseDesktop(Object sender, EventArgs e)
        {
            // This close is not treated as application closing, so the prompts use desktop
            // wording.
            CloseDesktop(false);
        }
        [UserCommand("File.SaveDesktop")]
            public void OnFileSaveDesktop(Object sender, EventArgs e)
        {
            // Save file.
            try
            {
                // Every workspace is offered for saving first, and cancelling any of them means
                // the desktop file is not written. A null Desktop.FileName makes SaveDesktop ask
                // for a file.
                if (SaveAllWorkspaces(false))
                {
                    SaveDesktop(Desktop.FileName);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show(
                    "File error!\n" + ex.ToString(),
                    "Desktop Save Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Error saving desktop. Maybe file is corrupt.\n" + ex.Message,
                    "Desktop Save Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                    );
                Desktop.FileName = null;
            }
        }
        [UserCommand("File.SaveDesktopAs")]
            public void OnFileSaveDesktopAs(Object sender, EventArgs e)
        {
            // Save file.
            try
            {
                if (SaveAllWorkspaces(false))
                {
                    SaveDesktop(null);
                }
            }
            catch (IOException ex)
            {
                MessageBox.Show
                (
                    ex.ToString(),
                    "Save error!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }
        [UserCommand("File.PageSetup")]
        public void OnFilePageSetup(object sender, EventArgs e) {
            if ( this.ActiveMdiForm != null ) {
                IPrintable doc = this.ActiveMdiForm as IPrintable;
                if ( doc != null ) {
                    // Each print command builds a new Printer and passes it the active form as
                    // IPrintable. Nothing happens when the active form cannot print.
                    Printer printer = new Printer();
                    printer.PageSetup( doc );
                }
            }
        }
        [UserCommand("File.Print")]
        public void OnFilePrint(object sender, EventArgs e) {
            if ( this.ActiveMdiForm != null ) {
                IPrintable doc = this.ActiveMdiForm as IPrintable;
                if ( doc != null ) {
                    Printer printer = new Printer();
                    printer.Print( doc );
                }
            }
        }
        [UserCommand("File.PrintWithPreview")]
        public void OnPrintWithPreview(object sender, EventArgs e) {
            if ( this.ActiveMdiForm != null ) {
                IPrintable doc = this.ActiveMdiForm as IPrintable;
                if ( doc != null ) {
                    Printer printer = new Printer();
                    printer.PrintWithPreview( doc );
                }
            }
        }
        #endregion

        #region Saving documents and workspaces routines
        /// <summary>
        /// The protected overload saves without prompting.
        /// </summary>
        protected bool SaveAllDocuments() {
            return SaveAllDocuments(false);
        }
        /// <summary>
        /// Returns false only when the user cancels. A first pass just checks whether any
        /// FrameWithView holds unsaved, savable content; with none it returns true and calls
        /// neither hook. askToSave false acts as Yes. Cancel is offered only while the workspace is
        /// not closing. On Yes each unsaved frame saves its own documents, maximized and activated
        /// first when asking, then restored.
        /// </summary>
        private bool SaveAllDocuments(bool askToSave) {
          bool docUnsaved=false;
          // Check for unsaved documents
          foreach (Form childForm in Workspace.Forms) {
            if ( childForm is FrameWithView ) {
              FrameWithView child=(FrameWithView) childForm;
              if ( child.DocumentUnsaved && child.CanBeSaved )
                docUnsaved=true;
            }
          }

          if ( docUnsaved ) {
            try {
              BeforeSaveAll();
              DialogResult result;
              if ( askToSave ) {
                result = MessageBox.Show("You have unsaved files. Do you want to save them?", "Warning",
                             (Workspace.IsClosing)?MessageBoxButtons.YesNo:MessageBoxButtons.YesNoCancel,
                             MessageBoxIcon.Warning);
              } else {
                result = DialogResult.Yes;
              }
	            // No falls out of the switch to the final return true, so unsaved documents are
	            // left as they are.
	            switch (result) {
	              case DialogResult.Yes:
                  // Save unsaved documents
                  Form actual=ActiveMdiChild;
                  foreach (Form childForm in Workspace.Forms) {
                      if ( childForm is FrameWithView )
                      {
                          FrameWithView chilView=(FrameWithView)childForm;
                          if (chilView.DocumentUnsaved && chilView.CanBeSaved)
                          {
                              FormWindowState state=chilView.WindowState;
                              if ( askToSave ) {
                                  // Show to user view which he is asked
                                  chilView.WindowState=FormWindowState.Maximized;
                                  chilView.Activate();
                              }
                              bool canceled=false;
                              if (!chilView.SaveAllDocuments(askToSave)) {
                                    canceled=true;
                              }
                              if ( askToSave ) {
                                  chilView.WindowState=state;
                              }
                              if ( canceled ) {
                                  if ( askToSave && actual != null ) {
                                      actual.Activate();
                                      MdiChildActivated(this, new EventArgs());
                                  }
                                  // Terminate the process if user cancels saving one document
                                  return false;
                              }
                          }
                      }
                  }
                  // restore positions of views
                  if ( askToSave && actual != null ) {
                      actual.Activate();
                      MdiChildActivated(this, new EventArgs());
                  }
                  return true;
                case DialogResult.Cancel:
                  return false;
              }
            } finally {
              // AfterSaveAll runs in finally, so it pairs with every BeforeSaveAll call, even on
              // an early return or an exception.
              AfterSaveAll();
            }
          }
          return true;
        }
    
        /// <summary>
        /// Called after all documents are saved
        /// </summary>
        protected virtual void AfterSaveAll() {
        }

        /// <summary>
        /// Called before all documents are saved
        /// </summary>
        protected virtual void BeforeSaveAll() {
        }

        /// <summary>
        /// Saves workspace
        /// </summary>
        /// <param name="fileName">Workspace file name</param>
        private bool SaveWorkspace(string fileName) {
            // Documents are saved, with prompts, before the workspace file, and a cancel there
            // stops the workspace save. A null name makes a dialog ask for one, and cancelling it
            // returns false. FileMode.Create overwrites an existing file, and Encoding.Unicode
            // writes UTF-16. The title is refreshed on both paths.
            if (!SaveAllDocuments(true)) {
                return false;
            }
            if (fileName == null) {
                // Create file dialog
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "NeedForTrade workspace files (*.workspace)|*.workspace";
                saveFile.RestoreDirectory = true;
                saveFile.AddExtension = true;
                saveFile.OverwritePrompt = true;
                saveFile.DefaultExt = "workspace";
                if ((DefaultWorkspacesPath != null) && (DefaultWorkspacesPath != "")) {
                    saveFile.InitialDirectory = DefaultWorkspacesPath;
                }
                if (saveFile.ShowDialog() == DialogResult.OK) {
                    fileName = saveFile.FileName;
                }
            }
            // Save finally
            if (fileName != null) {
                using (FileStream fileStream = new FileStream(fileName,  FileMode.Create)) {
                    Workspace.SaveToStream(fileStream,Encoding.Unicode);
                    fileStream.Close();
                }
                // FileName changes only after a successful write.
                Workspace.FileName = fileName;
                UpdateTitle();
                return true;
            }
            UpdateTitle();
            return false;
        }
        /// <summary>
        /// Load state from file
        /// </summary>
        public void LoadWorkspace(string fileName) {
            // The outer finally restores the normal cursor on every exit, including the early
            // returns below.
            try {
                // Give user indicator that something is going on
                this.Cursor = Cursors.WaitCursor;
                if (fileName == null) {
                    // Show dialog
                    OpenFileDialog openFile = new OpenFileDialog();
                    openFile.Filter = "NeedForTrade workspace files (*.workspace)|*.workspace";
                    openFile.RestoreDirectory = true;
                    openFile.AddExtension = true;
                    openFile.CheckFileExists = true;
                    openFile.DefaultExt = "workspace";
                    if ((DefaultWorkspacesPath != null) && (DefaultWorkspacesPath != "")) {
                        openFile.InitialDirectory = DefaultWorkspacesPath;
                    }
                    if (openFile.ShowDialog() == DialogResult.OK) {
                        fileName = openFile.FileName;
                    }
                }
                if (fileName != null) {
                    // If a tab already holds a workspace loaded from this exact path string, that
                    // tab is selected instead of loading again. The comparison is plain string
                    // equality, so another spelling of the same path loads a second copy.
                    for ( int i = 0; i < WorkspaceSelector.TabPages.Count; i++ )
                    {
                        Workspace w=((WorkspaceTabPage)WorkspaceSelector.TabPages[i]).TabWorkspace;
          
                        // Check
                        if (w.WorkspaceFileName==fileName)  {
                            WorkspaceSelector.SelectedTab=WorkspaceSelector.TabPages[i];
                            return;

                        }

                    }
                    // A non-empty current workspace is kept and a new one is created to load into.
                    // An empty one is reused after closing any forms still in its list.
                    if (!Workspace.IsEmpty) {
                        Workspace.CreateNewWorkspace(null, this);
                    }
                    else {
                        while (Workspace.Forms.Count > 0) {
                            Workspace.Forms[0].Close();
                        }
                    }
                    using (FileStream fileStream = new FileStream(fileName,  FileMode.Open)) {
                        try {
                            try {
                                // Snapshot of the opened documents taken before loading, so after
                                // a failure the documents the load itself opened can be told apart
                                // from earlier ones.
                                DocumentCollection documents = new DocumentCollection();
                                try {
                                    documents.AddRange(DocumentManager.OpenedDocuments);
                                    Workspace.LoadFromStream(fileStream);
                                } catch (Exception exc) {
                                    // On failure the half-loaded workspace is closed without
                                    // prompts. Each opened document missing from the snapshot is
                                    // disposed and removed. i advances only for kept documents,
                                    // because RemoveAt shifts the next one into slot i. The
                                    // exception is then thrown on to the handlers below.
                                    CloseCurrentWorkspace(false);
                                    int i=0;
                                    while (i<DocumentManager.OpenedDocuments.Count) {
                                        if (!documents.Contains(DocumentManager.OpenedDocuments[i])) {
                                            DocumentManager.OpenedDocuments[i].Dispose();
                                            DocumentManager.OpenedDocuments.RemoveAt(i);
                                        } else {
                                            i++;
                                        }
                                    }
                                    throw exc;
                                }
                            } catch ( PlugInException ) {
                                // PlugInException gets a rebuild hint instead of the generic
                                // corrupt-file message. Both handlers return before
                                // Workspace.FileName is set.
                                MessageBox.Show(
                                    this,
                                    "Can't open workspace " + fileName + "\n\nPlease, rebuild all analysis techniques (select Build->Build All from main menu)\nand then try again.", 
                                    "Workspace opening error"
                                );
                                return;
                            } catch ( Exception ex ) {
                                ExceptionLogger.Default.OnException(ex, true);
                                MessageBox.Show(
                                    this,
                                    "Can't open workspace " + fileName + "\nMaybe file is corrupt.", 
                                    "Workspace opening error"
                                );
                                return;
                            }
                        } finally {
                            fileStream.Close();
                        }
                    }
                    Workspace.FileName = fileName;
                }
                UpdateTitle();
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Close workspace
        /// </summary>
        private void CloseWorkspace() {
            // SuppressDocumentSaving stays on while frames close and is reset before the title
            // update. Tabbed mode clears the root sequence. Other modes close forms from the last
            // one; if a Close leaves the count unchanged, the entry is removed from the list
            // anyway so the loop ends. The current workspace is then removed.
            Workspace.SuppressDocumentSaving = true;
            switch (VisualStyle) {
                case MainFormVisualStyle.Tabbed:
                    _workspace.RootSequence.Clear();
                    break;
                    // Force all MDI child ApplicationForms close
                case MainFormVisualStyle.MDI:
                case MainFormVisualStyle.SDI:
                default:
                    // Let children forms to close itselves
                    while (!Workspace.IsEmpty) {
                        int count = Workspace.Forms.Count;
                        Workspace.Forms[Workspace.Forms.Count-1].Close();
                        if (count == Workspace.Forms.Count) {
                            Workspace.Forms.RemoveAt(Workspace.Forms.Count-1);
                        }
                    }
                    for (int i = 0; i < Workspace.Forms.Count; i++) {
                        Workspace.Forms[i].Close();
                    }
                    break;
            }
            Workspace.RemoveWorkspace(Workspace.Current);
            Workspace.SuppressDocumentSaving = false;
            this.UpdateTitle();
        }
        /// <summary>
        /// Saves desktop
        /// </summary>
        /// <param name="fileName">Desktop file name</param>
        private bool SaveDesktop(string fileName)
        {
            // Works like SaveWorkspace for the desktop file but saves no documents first; callers
            // save the workspaces beforehand.
            if (fileName == null)
            {
                // Create file dialog
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "NeedForTrade desktop files (*.desktop)|*.desktop";
                saveFile.RestoreDirectory = true;
                saveFile.AddExtension = true;
                saveFile.OverwritePrompt = true;
                saveFile.DefaultExt = "desktop";
                if ((DefaultDesktopsPath != null) && (DefaultDesktopsPath != ""))
                {
                    saveFile.InitialDirectory = DefaultDesktopsPath;
                }
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveFile.FileName;
                }
            }
            // Save finally
            if (fileName != null)
            {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create))
                {
                    Desktop.SaveToStream(fileStream,Encoding.Unicode);
                    fileStream.Close();
                }
                Desktop.FileName = fileName;
                UpdateTitle();
                return true;
            }
            UpdateTitle();
            return false;
        }
        /// <summary>
        /// Loads Desktop
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadDesktop(string fileName) {
            // The current desktop must be empty or be closed successfully before another loads,
            // and a cancelled close leaves everything as is. A file equal to the current
            // Desktop.FileName is not reloaded. An exception opening the file goes to the caller;
            // one while parsing is logged and reported here.
            if (IsDesktopEmpty || CloseDesktop(false)) {
                if (fileName == null)
                {
                    // Show dialog
                    OpenFileDialog openFile = new OpenFileDialog();
                    openFile.Filter = "NeedForTrade desktop files (*.desktop)|*.desktop";
                    openFile.RestoreDirectory = true;
                    openFile.AddExtension = true;
                    openFile.CheckFileExists = true;
                    openFile.DefaultExt = "desktop";
                    if ((DefaultDesktopsPath != null) && (DefaultDesktopsPath != "")) {
                        openFile.InitialDirectory = DefaultDesktopsPath;
                    }
                    if (openFile.ShowDialog() == DialogResult.OK) {
                        fileName = openFile.FileName;
                    }
                }
                if (fileName != null && fileName != Desktop.FileName) {
                    using (FileStream fileStream = new FileStream(fileName, FileMode.Open)) {
                        try {
                            Desktop.LoadFromStream(fileStream);
                        } catch (Exception exc) {
                            // Log error
                            ExceptionLogger.Default.OnException(exc, true);
                            MessageBox.Show(
                                this,
                                "Can't open desktop " + fileName + "\nMaybe file is corrupt.",
                                "Desktop opening error"
                            );
                            return;
                        } finally {
                            fileStream.Close();
                        }
                    }
                    Desktop.FileName = fileName;
                }
                UpdateTitle();
            }
        }

        /// <summary>
        /// The flag is passed on as application closing. forceClose and forceSave stay false, so
        /// the user is asked.
        /// </summary>
        private bool CloseDesktop(bool applocationClosing) {
            return CloseDesktop(false, false, applocationClosing);	
        }

        private bool CloseDesktop(bool forceClose, bool forceSave, bool applocationClosing) {
            // The extra confirmation appears only when the single workspace is empty but global
            // frames are still open. No returns false and keeps everything.
            if (!forceClose && Workspace.Count == 1 && Workspace.IsEmpty && Desktop.GlobalFrames.Count > 0) {
                DialogResult result;
                if (applocationClosing) {
                    result = MessageBox.Show(
                        string.Format("Are you shure you want to close {0}?", ApplicationConfiguration.ApplicationName),
                        string.Format("{0} Closing", ApplicationConfiguration.ApplicationName),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning);
                } else {
                    result = MessageBox.Show(
                    "Are you shure you want to close current Desktop?",
                    "Closing Current Desktop",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                }
                if (result == DialogResult.No) {
                    return false;
                }
            }
            // Simplified mode always saves on close: workspaces with prompts, then global frames
            // close, the desktop goes to the default desktop file, and the workspaces close
            // without more prompts. A cancelled workspace save skips all of this, so the desktop
            // stays non-empty and false is returned.
            if (ApplicationSettings.Current.SimplifiedDesktopSupport) {
                if (SaveAllWorkspaces(true)) {
                    Desktop.CloseGlobalFrames();
                    SaveDesktop(ApplicationConfiguration.DefaultDesktopFileName);
                    CloseAllWorkspaces(false);
                }
            } else if (!IsDesktopEmpty || Desktop.FileName != null && Desktop.FileName != "") {
                DialogResult result;
                if (forceClose) {
                    result = forceSave ? DialogResult.Yes : DialogResult.No;
                } else {
                    result = MessageBox.Show(
                        "You are closing current desktop.\nDo you want to save your changes?",
                        "Closing Desktop",
                        _force_application_closing ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Warning
                    );
                }
                if (result != DialogResult.Cancel) {
                    Desktop.CloseGlobalFrames();
                    if (result == DialogResult.Yes) {
                        if (SaveAllWorkspaces(true)) {
                        SaveDesktop(Desktop.FileName);
                        CloseAllWorkspaces(false);
                        }
                    } else {
                        CloseAllWorkspaces(true);
                    }
                    Desktop.FileName = null;
                    UpdateTitle();
                }
            }
            // The result is whether the desktop really ended up empty, not which button was
            // pressed, so a partial close reports false.
            return IsDesktopEmpty;
        }
        #endregion

        #region Window menu item handlers
        [UserCommand("Window.Cascade")]
        public void OnWindowCascade(object sender, EventArgs e) {
            // LayoutMdi arranges only MDI child windows.
            LayoutMdi(MdiLayout.Cascade);
        }
        
        [UserCommand("Window.Horizontal")]
        public void OnWindowHorizontal(object sender, EventArgs e) {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        
        [UserCommand("Window.Vertical")]
        public void OnWindowVertical(object sender, EventArgs e) {
            LayoutMdi(MdiLayout.TileVertical);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Runs on MDI activation, on tabbed activation, on workspace changes and once from the
        /// constructor. It recomputes ActiveMdiForm and everything that depends on it: save and
        /// close commands, dynamic toolbars, status text, title and print state.
        /// </summary>
        protected virtual void MdiChildActivated(object sender, EventArgs e) {
            lock (this) {
                // Work around with MDI List updating
                WindowMenu.MdiList = false;
                WindowMenu.MdiList = true;
                // Clearing and re-setting the child's Menu makes WinForms merge it into the main
                // menu again.
                if (ActiveMdiChild != null) {
                    MainMenu mainMenu = ActiveMdiChild.Menu;
                    ActiveMdiChild.Menu = null;
                    ActiveMdiChild.Menu = mainMenu;
                }
                bool save_allowed = false;
                // During a tabbed activation ActiveMdiChild may be null. The flag keeps the
                // ActiveMdiForm that TabbedGroupsMdiChildActivate set from the tab page.
                if (ActiveMdiChild != null) {
                    ActiveMdiForm = ActiveMdiChild;
                } else if (!_tabbed_group_mdi_child_is_active) {
                    ActiveMdiForm = null;
                }
                // Example: a FrameWithView with CanBeSaved true enables Close, Save, Save As and
                // Save As Template and puts its text in the status bar. Any other form enables
                // only Close. With no form, all four are disabled and the dynamic toolbars are
                // dropped. IToolBars forms supply their own dynamic toolbars.
                if (ActiveMdiForm != null) {
                    _status_bar.Text = ActiveMdiForm.Text;
                    IToolBars ids = ActiveMdiForm as IToolBars;
                    if (ids != null) {
                        DynamicToolBarManager.DynamicToolBars = ids.ToolBars;
                    } else {
                        DynamicToolBarManager.DynamicToolBars = null;
                    }
                    FrameWithView childView = ActiveMdiForm as FrameWithView;
                    if (childView != null && childView.CanBeSaved) {
                        save_allowed = true;
                    }
                    UserCommands["File.Close"].Enabled = true;
                } else {
                    DynamicToolBarManager.DynamicToolBars = null;
                    UserCommands["File.Close"].Enabled = false;
                }
                if ( save_allowed ) {
                    UserCommands["File.Save"].Enabled = true;
                    UserCommands["File.SaveAs"].Enabled = true;
                    UserCommands["File.SaveAsTemplate"].Enabled = true;
                } else {
                    UserCommands["File.Save"].Enabled = false;
                    UserCommands["File.SaveAs"].Enabled = false;
                    UserCommands["File.SaveAsTemplate"].Enabled = false;
                }
                UpdateTitle();
                OnFileMenuPopup(sender, e);
            }
        }
        protected void OnView_ShowXWindow(object sender, EventArgs e) {
            MenuItem sendingMenu = sender as MenuItem;
            // The menu text is the panel name registered in CreateMenusAndToolBars. An unknown
            // name does nothing.
            Content contentAdded = DockingManager.Contents[sendingMenu.Text];
            if (contentAdded != null) {
                DockingManager.ShowContent(contentAdded);
                contentAdded.BringToFront();
            }
        }
        protected void OnToolBar_ShowXWindow(object sender, EventArgs e) {
            ConfigurableToolBarButton sendingButton = sender as ConfigurableToolBarButton;
            // The button was built from the panel name, and the panel is found through
            // ToolTipText, so the two must match.
            Content contentAdded = DockingManager.Contents[sendingButton.ToolTipText];
            if (contentAdded != null) {
                DockingManager.ShowContent(contentAdded);
                contentAdded.BringToFront();
            }
        }

        /// <summary>
        /// The flag is raised for the whole call so MdiChildActivated keeps ActiveMdiForm, and
        /// layout is suspended meanwhile. With a selected tab, its hosted form becomes
        /// ActiveMdiForm; with no tab left, ActiveMdiForm is cleared.
        /// </summary>
        private void TabbedGroupsMdiChildActivate(object sender, EventArgs e) {
            _tabbed_group_mdi_child_is_active = true;
            SuspendLayout();
            if (sender != null) {
                TabPage tabPage = ((TabControl) sender).SelectedTab;
                if (tabPage != null) {
                    if ((Form) tabPage.Control != ActiveMdiForm) {
                        ActiveMdiForm = (Form) tabPage.Control;
                    }
                } 
				else 
				{
                    if ( _main_menu_copy != null ) {
                        _main_menu_copy = null;
                    }
                    ActiveMdiForm = null;
                }
            }
            this.MdiChildActivated(sender, e);
            ResumeLayout();
            _tabbed_group_mdi_child_is_active = false;
        }
        #endregion

        #region Part depending on workspace visual style
        private bool _shutting_down;
        private DateTime _shutdown_start_time;
        /// <summary>
        /// Shutdown pumps messages for two seconds after the main form has closed.
        /// </summary>
        private TimeSpan _shutdown_timeout= new TimeSpan(0,0,2);

        /// <summary>
        /// Handle window close message: close desktop and shut down application
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // WM_CLOSE (0x0010) is the standard Windows close message. The desktop is closed first
            // as application closing; if the user cancels, the message is dropped and the form
            // stays open. The base handler sees it only when one form is left in the application
            // context or the single workspace is empty. Otherwise it is swallowed.
            const int WM_CLOSE = 0x0010;
            if (m.Msg == WM_CLOSE)
            {
                if ( !CloseDesktop(true)) return;
                if ((UserApplicationContext.Forms.Count == 1) ||
                    (Workspace.Count == 1 && Workspace.IsEmpty))
                {
                    base.WndProc(ref m);
                    // The first close pumps messages for _shutdown_timeout, timed in UTC so clock
                    // changes do not stretch it, and then exits the application. _shutting_down
                    // stops a second WM_CLOSE from starting another pump.
                    if (!_shutting_down)
                    {
                        _shutting_down=true;
                        _shutdown_start_time=DateTime.UtcNow;
                        while(DateTime.UtcNow-_shutdown_start_time<_shutdown_timeout)
                            System.Windows.Forms.Application.DoEvents();
                        // The pumping above took the quit message that closing the main form
                        // posted. Mono posts the next one to the context's main form, whose window
                        // is gone, so the context lets go of it first.
                        if (UserApplicationContext.Current != null)
                            UserApplicationContext.Current.MainForm = null;
                        System.Windows.Forms.Application.Exit();
                        return;
                    }
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);
        }
        #endregion

        #region Work with title
        /// <summary>
        /// Example: workspace "Alpha", ApplicationName "AppName", DesktopSupport on and desktop
        /// "Main" give "Alpha - AppName [Main Desktop]". With no workspace name the title is
        /// "AppName [Main Desktop]". The desktop part appears only when DesktopSupport is on and
        /// the name is non-empty.
        /// </summary>
        protected string  MakeTitle() {
            string appTitle;
            string workspaceName = Workspace.Name;
            if (workspaceName != null && workspaceName != "")
            {
                appTitle = String.Format("{0} - {1}", workspaceName, this.ApplicationName);
            }
            else
            {
                appTitle = this.ApplicationName;
            }
            if (DesktopSupport)
            {
                String desktopName = Desktop.Name;
                if (desktopName != null && desktopName != "") {
                    appTitle += " [" + desktopName + " Desktop]";
                }
            }
            return appTitle;
        }
        
        protected void UpdateTitle()
        {
            this.Text = MakeTitle();
        }

        /// <summary>
        /// Derived forms set their display name here; it is used only in the title.
        /// </summary>
        protected String ApplicationName = "AppName";
        #endregion
 
        #region Workspace changing handlers
        public void MakeMdiChildActive(Form form) 
        {
            ActivateMdiChild(form);
        }

        /// <summary>
        /// Removes the first MdiClient among the controls and turns off MDI container mode.
        /// SetMdiClient adds a client back.
        /// </summary>
        public void RemoveMdiClient()
        {
            for (int i = 0; i < Controls.Count; i++) {
                MdiClient mdiClient = Controls[i] as MdiClient;
                if (mdiClient != null) {
                    Controls.RemoveAt(i);
                    break;
                }
            }
            IsMdiContainer = false;
        }

        public void SetMdiClient(MdiClient newMdiClient)
        {
            Controls.Add(newMdiClient);
            // .NET makes an added MdiClient the form's own; Mono's form only knows the one in its
            // private field, so the workspace's client is put there.
            FieldInfo monoMdiClient = typeof(Form).GetField("mdi_container", BindingFlags.Instance | BindingFlags.NonPublic);
            // The private field is written only when it is found and the form is not already an
            // MDI container, so the form's own client is left in place.
            if (monoMdiClient != null && !IsMdiContainer)
                monoMdiClient.SetValue(this, newMdiClient);
        }

        /// <summary>
        /// Any change of the current workspace refreshes menus, toolbars and title.
        /// </summary>
        private void Workspace_CurrentChanged(WorkspaceEventArgs e) 
        {
            MdiChildActivated(this,e);
        }

        /// <summary>
        /// Removes the first tab bound to the removed workspace; the other tabs keep their order.
        /// </summary>
        private void Workspace_WorkspaceRemoved( WorkspaceEventArgs e ) 
        {
            // Removing workspace from workspace selector
            for ( int actualWorkspace = 0; actualWorkspace < WorkspaceSelector.TabPages.Count; actualWorkspace++ ) {
                if ( WorkspaceSelector.TabPages[actualWorkspace] is WorkspaceTabPage ) {
                    WorkspaceTabPage wtp = (WorkspaceTabPage)WorkspaceSelector.TabPages[actualWorkspace];
                    if ( wtp.TabWorkspace == e.Workspace) {
                        WorkspaceSelector.TabPages.RemoveAt( actualWorkspace );
                        break;
                    }
                }
            }
        }

        #endregion

        #region Work with workspaces and desktops

        /// <summary>
        /// Asks only when the current workspace has content or a file name. Yes saves it under its
        /// file name, through a dialog when it has none. No still offers to save its documents.
        /// Cancel returns false. A shown IO error still counts as success.
        /// </summary>
        private bool SaveCurrentWorkspace(bool closingWorkspace) 
        {
            if (!Workspace.IsEmpty || Workspace.FileName != null && Workspace.FileName != "") 
            {
                string caption = (!closingWorkspace)?"Saving Workspace":"Closing Workspace";
                string message = (!closingWorkspace)?"Do you want to save workspace changes?":"You are closing current workspace.\nDo you want to save your changes?";
                DialogResult result =MessageBox.Show(
                    message,
                caption,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning
                );
                if (result == DialogResult.Cancel) {
                    return false;
                }
                else if (result == DialogResult.Yes) {
                    try {
                        SaveWorkspace(Workspace.FileName);
                    } catch (IOException ex) {
                        MessageBox.Show(
                            ex.ToString(), 
                            "Save error!",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );
                    }
                }
                else if ( result == DialogResult.No ) {
                    SaveAllDocuments(true);
                }
            }
            return true;
        }

        private bool CloseCurrentWorkspace()
        {
            return CloseCurrentWorkspace(true);
        }

        /// <summary>
        /// Returns true only if the workspace count actually dropped, which callers use to stop
        /// looping. With saveWorkspaces false, or a workspace with no content and no file name, it
        /// closes without prompts. IsClosing stays raised while saving and closing, so
        /// SaveAllDocuments offers no Cancel. A failed or cancelled save returns false, and an IO
        /// error leaves the workspace open.
        /// </summary>
        private bool CloseCurrentWorkspace(bool saveWorkspaces)
        {
            int existingWorkspacesCount = Workspace.Count;
            DialogResult result = DialogResult.No;
            if (!Workspace.IsEmpty || Workspace.FileName != null && Workspace.FileName != "") {
                if (saveWorkspaces)
                {
                    result = MessageBox.Show(
                    "You are closing current workspace.\nDo you want to save your changes?",
                    "Closing Workspace",
                    _force_application_closing ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);
                    if ( result != DialogResult.Cancel ) {
                        Workspace.IsClosing = true;
                        if ( result == DialogResult.Yes ) {
                            try 
                            {
                                if ( !SaveWorkspace(Workspace.FileName ) ) {
                                    Workspace.IsClosing = false;
                                    return false;
                                }
                                CloseWorkspace();
                            } 
                            catch ( IOException ex ) 
                            {
                                MessageBox.Show(
                                ex.ToString(), 
                                    "Save error!",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                );
                            }
                        }
                        else if ( result == DialogResult.No ) {
                            SaveAllDocuments(true);
                            CloseWorkspace();
                        }
                        Workspace.IsClosing = false;
                    }
                }
                else {
                    CloseWorkspace();
                }
            }
            else {
                CloseWorkspace();
            }
            return Workspace.Count < existingWorkspacesCount;
        }
        /// <summary>
        /// One form in UserApplicationContext, or two forms while the current workspace is empty,
        /// counts as an empty desktop.
        /// </summary>
        private bool IsDesktopEmpty {
            get {
                return (UserApplicationContext.Forms.Count == 1 || 
                      (UserApplicationContext.Forms.Count == 2 && Workspace.IsEmpty == true));
            }
        }
        private void CloseAllWorkspaces()
        {
            CloseAllWorkspaces(true);
        }

        /// <summary>
        /// All the work is in the loop condition. It closes the current workspace repeatedly until
        /// one form remains or a close fails to lower the workspace count, for example after a
        /// cancel, and that second test stops the loop from spinning.
        /// </summary>
        private void CloseAllWorkspaces(bool saveWorkspaces)
        {
            do {
                // Empty
            } while (UserApplicationContext.Forms.Count != 1 && CloseCurrentWorkspace(saveWorkspaces));
        }

        /// <summary>
        /// Makes each workspace current in turn so SaveCurrentWorkspace prompts for it. The
        /// previously current workspace is restored in finally, even after a cancel or an
        /// exception. A cancel returns false at once; exceptions are logged and also return false.
        /// </summary>
        private bool SaveAllWorkspaces(bool closingWorkspaces) 
        {
            Workspace currentWorkspace = null;
            try 
            {
                currentWorkspace = Workspace.Current;
                for ( int i = 0; i < Workspace.Workspaces.Count; i++ ) 
                {
                    Workspace.Current = Workspace.Workspaces[i];
                    if ( !SaveCurrentWorkspace(closingWorkspaces) ) {
                        return false;
                    }
                }
            } 
            catch (Exception ex)
            {
                ExceptionLogger.Default.OnException(ex, true);
                return false;
            } 
            finally 
            {
                Workspace.Current = currentWorkspace;
            }
            return true;
        }
        #endregion

        #region Saving state on close and catching key-pressing events

        /// <summary>
        /// OnClosing event handler
        /// Saves window layout on closing
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // The layout is written to user.layout in the current-version directory, where the
            // constructor reads it on the next start. A failure is reported but does not stop the
            // form from closing.
            base.OnClosing(e);
            if ( !e.Cancel ) {
                try {
                    String userLayoutFileName = ApplicationConfiguration.CurrentVersionBaseDirectory + @"user.layout";
                    melretix.Application.Framework.Layout.SaveToFile(userLayoutFileName);
                } catch (Exception ex) {
                    ExceptionLogger.Default.OnException(ex, true);
                    MessageBox.Show("Can't save window layout!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        /// <summary>
        /// Возможность фреймворка обрабатывать события нажатий на кнопки.
        /// Например, стандартные сочетания клавиш в MS Office.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Ctrl+F4 on a tabbed-views frame closes only its current view and consumes the key.
            // Other keys and other frames get the default handling.
            if ((keyData == (Keys.F4 | Keys.Control)) && (ActiveMdiForm != null) && (ActiveMdiForm is FrameWithTabbedViews)) {
                FrameWithTabbedViews viewsContainer = (FrameWithTabbedViews)ActiveMdiForm;
                viewsContainer.TryCloseCurrentView();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Interprocess related routines
        private delegate void ShowMessageBoxInMainFormThreadDelegate(string text,string caption);
        /// <summary>
        /// Callable from any thread: off the UI thread it calls itself again through Invoke, which
        /// blocks the caller until the message box is closed.
        /// </summary>
        public void ShowMessageBoxInMainFormThread(string text,string caption) {
            if (this.InvokeRequired) {
                this.Invoke(new ShowMessageBoxInMainFormThreadDelegate(ShowMessageBoxInMainFormThread),
                    new Object[] {text,caption}
                );
            } else {
                MessageBox.Show(this,text,caption);
            }
        }

        /// <summary>
        /// Sets the force flag before closing, which removes Cancel from the desktop and workspace
        /// prompts. The flag is not reset afterwards.
        /// </summary>
        public void Close(bool force) {
          _force_application_closing = force;
          Close();
        }
        #endregion

        #region Parent-child related routines
        public void AddFrame(Frame frame) {
            this.AddFrame(frame, false);
        }
        /// <summary>
        /// Добавить фрейм.
        /// </summary>
        /// <param name="frame">Фрейм для добавления.</param>
        /// <param name="detachedFrame">Показать фрейм откреплённым?</param>
        public void AddFrame(Frame frame, bool detachedFrame) {
            // Tabbed mode adds the frame as a new page to the first group of the root sequence and
            // selects it. SDI shows it as a top-level window. MDI pins desktop-global frames,
            // parents ordinary ones to this form, or detaches them when detachedFrame is set.
            // Exceptions are swallowed, and the frame is focused and made ActiveMdiForm
            // regardless.
            try {
                switch (VisualStyle) {
                    case MainFormVisualStyle.Tabbed:
                        // The cast assumes the first item of the root sequence is a tab group
                        // leaf.
                        TabGroupLeaf group = (TabGroupLeaf)(_workspace.RootSequence[0]);
                        TabControl activeControl = (TabControl) group.GroupControl;
                        if (_workspace.Style == Crownwood.Magic.Common.VisualStyle.IDE) {
                            activeControl.IDEPixelArea = true;
                            activeControl.IDEPixelBorder = true;
                        }
                        TabPage page = new TabPage(frame.Text, frame);
                        group.TabPages.Add(page);
                        activeControl.MakePageVisible(page);
                        activeControl.SelectedTab = page;
                        page.Focus();
                        break;
                    case MainFormVisualStyle.SDI:
                        frame.Show();
                        break;
                    case MainFormVisualStyle.MDI:
                    default:
                        if (frame.IsDesktopGlobalFrame) {
                            frame.SetPinUp(true);
                        }
                        else if (!detachedFrame)
                        {
                            frame.MdiParent = this;
                        }
                        else {
                            frame.Detach(false);
                        }
                        frame.Show();
                        break;
                }
            } catch {}
            frame.Focus();
            ActiveMdiForm = frame;
        }

        /// <summary>
        /// Singleton frame types go through Frame.CreateSingletonFrame first. If that gives null,
        /// or the type is not a singleton, a new frame is built: with no constructor arguments in
        /// SDI mode, and with this form as the argument otherwise.
        /// </summary>
        public FrameWithView CreateChildFrameWithView(Type frameType) {
            FrameWithView childFrame = null;
            if (Frame.IsSingletonFrame(frameType)) {
                childFrame = Frame.CreateSingletonFrame(frameType);
            }
            if (childFrame == null) {
                switch (MainForm.VisualStyle) {
                    case MainFormVisualStyle.SDI:            
                        if ( childFrame == null ) {
                            childFrame = (FrameWithView) ResolvingActivator.CreateInstance(frameType);
                        }                
                        break;
                    case MainFormVisualStyle.MDI:
                    case MainFormVisualStyle.Tabbed:
                    default:
                        if ( childFrame == null ) {
                            childFrame = (FrameWithView)ResolvingActivator.CreateInstance(frameType, new object[] { this });
                        }
            	        break;
                }
            }
            return childFrame;
        }
        #endregion

        /// <summary>
        /// Detaching is reported as unsupported for the main form itself.
        /// </summary>
        protected override bool IsDetachSupported {
            get {
                return false;
            }
        }
    }
}
