/*
 * Builds toolbars into a collection while keeping a stack of current toolbars. StartToolBar pushes
 * a toolbar, reusing one with the same name or creating it, and EndToolBar pops it; the Add and
 * AddMenu members append to the top of the stack, so a toolbar must be current when they are
 * called. Add(UserCommand) reads a command's description and icon from XmlMenuDocumentNavigator
 * and binds the button to the command's method. The other members add configurable buttons,
 * separators, and drop-down buttons whose menus they return for filling. Images go into the
 * current toolbar's ImageList, which is created on first use at 32-bit depth and sized from that
 * first image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;

using melretix.Windows.Forms.Collections;

namespace melretix.Windows.Forms
{
	public class ToolBarBuilder:UserCommandsInterfaceBuilder
	{
		private UserCommandToolBarCollection _toolbars;

		public UserCommandToolBarCollection ToolBars
		{
			get
			{
				return _toolbars;
			}
		}
		
		/// <summary>
		/// The last element is the current toolbar; setting a value pushes it and adds it to
		/// ToolBars if absent, setting null pops, and popping an empty stack is ignored.
		/// </summary>
		private UserCommandToolBarCollection _current_commandbar_stack = new UserCommandToolBarCollection();
		protected UserCommandToolBar CurrentToolBar
		{
			get
			{
				if (_current_commandbar_stack.Count>0)
					return _current_commandbar_stack[_current_commandbar_stack.Count-1];
				else return null;
			}
			set
			{
				if (value!=null)
				{
					_current_commandbar_stack.Add(value);
					if (!ToolBars.Contains(_current_commandbar_stack[_current_commandbar_stack.Count-1]))
					{	
						ToolBars.Add(_current_commandbar_stack[_current_commandbar_stack.Count-1]);
					}
				}
				else
				{
					if (_current_commandbar_stack.Count>0)
						_current_commandbar_stack.RemoveAt(_current_commandbar_stack.Count-1);
				}
			}
		}

		public ToolBarBuilder()
		{
			_toolbars = new UserCommandToolBarCollection();
		}
		public ToolBarBuilder(UserCommandToolBarCollection toolbars)
		{
			_toolbars = toolbars;
		}


		public ConfigurableToolBarButton Button(string buttonName)
		{
			ConfigurableToolBarButton b = new ConfigurableToolBarButton(buttonName);
			return b;
		}
		public ConfigurableToolBarButton Separator()
		{
			return new ConfigurableToolBarButton("-"){Style=ToolBarButtonStyle.Separator};
		}
		public ConfigurableToolBarButton Menu(string text)
		{
			return new ConfigurableToolBarButton(text){Style=ToolBarButtonStyle.DropDownButton,DropDownMenu=new ContextMenu()};
		}

		public UserCommandToolBarButton Add(UserCommand userCommand)
		{
			// Selects UserCommand declarations matching both the command name and the owner's
			// runtime type name; only the first match is used.
			XPathNodeIterator node_collection = XmlMenuDocumentNavigator.Select("UserCommands/UserCommand[@name='"+userCommand.Name+"'] [@type='"+userCommand.Owner.GetType().ToString()+"']");
			
			if (node_collection.MoveNext())
			{
				XPathNodeIterator desc = node_collection.Current.Select("./Description");
				if (desc.MoveNext())
				{
					// Binds to the owner instance by method name; with throwOnBindFailure false,
					// CreateDelegate returns null instead of throwing when the method does not fit
					// EventHandler.
					UserCommandToolBarButton button = new UserCommandToolBarButton(desc.Current.Value,(EventHandler)Delegate.CreateDelegate(typeof(EventHandler),userCommand.Owner,userCommand.Method.Name,false));

					desc = node_collection.Current.Select("./ImageList");
					if (desc.MoveNext())
					{
						if (desc.Current.Value!="")
						{
							// The ImageList element names a bitmap file under the workspace
							// resources directory.
							Bitmap image_list = new Bitmap(melretix.Application.Framework.Workspace.ResourcesDirectory+desc.Current.Value);

							desc = node_collection.Current.Select("./ImageList/@index");
							if (desc.MoveNext())
							{
								if (desc.Current.Value!="")
								{
									// The bitmap is a strip of square frames whose side is its
									// height; height 16 and index 3 select the rectangle
									// (48,0,16,16). A negative index adds no image.
									int image_index = Convert.ToInt32(desc.Current.Value);
									

									if (image_index>=0)
									{
										if (CurrentToolBar.ImageList==null)
										{
											CurrentToolBar.ImageList=CreateImageList(new Size(image_list.Height,image_list.Height));
										}
										CurrentToolBar.ImageList.Images.Add(image_list.Clone(new Rectangle(image_list.Height*image_index,0,image_list.Height,image_list.Height),image_list.PixelFormat));
										button.ImageIndex=CurrentToolBar.ImageList.Images.Count-1;
									}

								}
								else
								{
									// An empty index attribute uses the whole bitmap as one image,
									// sizing the list to it.
									if (CurrentToolBar.ImageList==null)
									{
										CurrentToolBar.ImageList=CreateImageList(image_list.Size);
									}
									CurrentToolBar.ImageList.Images.Add(image_list);
									button.ImageIndex=CurrentToolBar.ImageList.Images.Count-1;
								}
							}
						}
					}
					
					// For an invisible command, the button is still returned but added neither to
					// the toolbar nor to the command's interface list.
					if (userCommand.Visible)
					{
						userCommand.IUserCommandUserInterfaces.Add(button);
						CurrentToolBar.Buttons.Add(button);
					}

					return button;
				}
				else
					throw new ArgumentException("Specified user command isn't declared: "+userCommand.Name,"userCommand");
			}
			else
				throw new ArgumentException("Specified user command isn't declared: "+userCommand.Name,"userCommand");

		}

		public void Add(ConfigurableToolBarButton button)
		{
			// Drops a separator that would directly follow another separator; an empty toolbar
			// still accepts one.
			if (!(button.Style==ToolBarButtonStyle.Separator && CurrentToolBar.Buttons.Count>0 && CurrentToolBar.Buttons[CurrentToolBar.Buttons.Count-1].Style==ToolBarButtonStyle.Separator))
			{
				CurrentToolBar.Buttons.Add(button);

				if (button.Image!=null)
				{
					Image image = button.Image;

					if (CurrentToolBar.ImageList==null)
					{
						// The list is made square from the first image's height, and later images
						// go into this same list.
						CurrentToolBar.ImageList=CreateImageList(new Size(image.Height,image.Height));
					}
					CurrentToolBar.ImageList.Images.Add(button.Image);
					button.ImageIndex=CurrentToolBar.ImageList.Images.Count-1;
				}
			}
		}
		public void AddSeparator()
		{
			Add(Separator());
		}
		

		/// <summary>
		/// Adds the button directly, skipping Add's separator and image handling.
		/// </summary>
		public Menu AddToolBarMenu(ConfigurableToolBarButton menuButton)
		{
			CurrentToolBar.Buttons.Add(menuButton);
			return menuButton.DropDownMenu;
		}
		public Menu AddToolBarMenu(Image image, string text)
		{
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[image];
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return menuButton.DropDownMenu;

		}

		public Menu AddToolBarMenu(string text)
		{
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text);
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return menuButton.DropDownMenu;
		}

		/// <summary>
		/// Returns a new builder whose own collection holds only the new toolbar, which is current
		/// there.
		/// </summary>
		public ToolBarBuilder AddToolBar(string text)
		{
			UserCommandToolBar commandBar = new UserCommandToolBar(text);
			return new ToolBarBuilder{CurrentToolBar=commandBar};
		}

		/// <summary>
		/// Searches by Name, so calling it again with the same text pushes the existing toolbar and
		/// adds to it again.
		/// </summary>
		public UserCommandToolBar StartToolBar(string text)
		{
			UserCommandToolBar current_commandBar = null;
			for(int i=0;i<ToolBars.Count;i++)
			{
				if (ToolBars[i].Name==text)
				{
					current_commandBar = ToolBars[i];
					break;
				}
			}
			if (current_commandBar==null)
				current_commandBar = new UserCommandToolBar(text);
			
			CurrentToolBar = current_commandBar;
			return current_commandBar;
		}


		public void EndToolBar()
		{
			CurrentToolBar = null;
		}

		public MenuBuilder AddMenu(ConfigurableToolBarButton menuButton)
		{
			Add(menuButton);
			return new MenuBuilder(menuButton.DropDownMenu);
		}
		public MenuBuilder AddMenu(Image image, string text)
		{
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[image];
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return new MenuBuilder(menuButton.DropDownMenu);

		}

		public MenuBuilder AddMenu(ImageList imageList, int imageIndex, string text)
		{
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[imageList,imageIndex];
			// Creates the list sized from the source list when this toolbar has none yet.
			if (CurrentToolBar.ImageList==null)
			{
				CurrentToolBar.ImageList=CreateImageList(imageList.ImageSize);
			}
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return new MenuBuilder(menuButton.DropDownMenu);
		}
		
		public MenuBuilder AddMenu(Bitmap imageList, int imageIndex, string text)
		{
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[imageList,imageIndex];
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return new MenuBuilder(menuButton.DropDownMenu);
		}

		/// <summary>
		/// Loads the strip from the resources directory; clicked is attached to the button's Click
		/// only when it is not null.
		/// </summary>
		public MenuBuilder AddMenu(string imageListFileName, int imageIndex, string text, EventHandler clicked)
		{
			Bitmap imageList = new Bitmap(melretix.Application.Framework.Workspace.ResourcesDirectory+imageListFileName);
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[imageList,imageIndex];
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			if (clicked!=null)
				menuButton.Click+=clicked;
			
			
			return new MenuBuilder(menuButton.DropDownMenu);
		}

		public MenuBuilder AddMenu(string imageListFileName, int imageIndex, string text)
		{
			return AddMenu(imageListFileName, imageIndex, text, null);
		}

		public MenuBuilder AddMenu(string imageFileName, string text)
		{
			Bitmap imageList = new Bitmap(melretix.Application.Framework.Workspace.ResourcesDirectory+imageFileName);
			ConfigurableToolBarButton menuButton = new ConfigurableToolBarButton(text)[imageList];
			
			menuButton.Style = ToolBarButtonStyle.DropDownButton;
			menuButton.DropDownMenu = new ContextMenu();
			Add(menuButton);
			
			return new MenuBuilder(menuButton.DropDownMenu);
		}


		/// <summary>
		/// Transparent is the key color, and the size passed in fixes every image's size in the
		/// list.
		/// </summary>
		private ImageList CreateImageList(Size imageSize)
		{
			return new ImageList
					   {
							ColorDepth = ColorDepth.Depth32Bit,
							ImageSize = imageSize,
							TransparentColor = Color.Transparent,
					   };

		}
	}
}
