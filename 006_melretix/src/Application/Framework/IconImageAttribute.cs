/*
 * Supplies an icon image for the member or type this attribute decorates, and loads it lazily on
 * the first read of IconImage. The constructor that is used picks the source: a single image file,
 * a horizontal strip file cut by index, or a strip embedded in the assembly of a given type. File
 * paths are joined to Workspace.ResourcesDirectory. Each loader shows a message box on failure and
 * returns null instead of throwing.
 */
using System;
using System.Drawing;

namespace melretix.Application.Framework
{
	[Serializable]
	public class IconImageAttribute : Attribute
	{
		private string _image;
		private string _image_list;
		private int	  _image_list_index;

		private Type _assembly_type;
		/// <summary>
		/// Cache filled by IconImage. It stays null until a load succeeds, so after a failed load
		/// the next read tries again and shows another message box.
		/// </summary>
		private Image _icon_image;

		public IconImageAttribute(Type assemblyType, string imageList, int imageListIndex)
		{
			_assembly_type = assemblyType;
			_image_list = imageList;
			_image_list_index = imageListIndex;
		}
		public IconImageAttribute(string imageList, int imageListIndex)
		{
			_image_list = imageList;
			_image_list_index = imageListIndex;

		}
		public  IconImageAttribute(string image)
		{
			_image = image;
		}

		private Image LoadFromAssembly(Type assemblyType, string imageList, int imageNumber)
		{
			Image image = null;

			try
			{
				System.Windows.Forms.ImageList img = Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(
					assemblyType,
					imageList,
					new Size(16,16),
					new Point(0,0));

				image = img.Images[imageNumber];
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error: Can't load icon from " + imageList + "image list");
			}

			return image;
		}

		Image LoadFromImageList(string imageList, int imageIndex)
		{
			Image image = null;
			
			try
			{
				Bitmap bitmap = new Bitmap(Workspace.ResourcesDirectory + imageList);
				// Tiles are square, with a side equal to the strip height. For example, index 2 of
				// a 16-pixel-high strip copies the 16x16 rectangle that starts at x = 32.
				image = bitmap.Clone(
					new Rectangle(bitmap.Height * imageIndex, 0, bitmap.Height, bitmap.Height),  
					bitmap.PixelFormat);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error: Can't load icon from " + imageList + "image list");
			}
			return image;
		}
		
		Image LoadFromImage(string image)
		{
			Image img = null;
			
			try
			{
				img = new Bitmap(Workspace.ResourcesDirectory + image);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error: Can't load icon from " + image);
			}
			return img;
		}
		
		public Image IconImage
		{
			get
			{
				if (_icon_image == null)
				{
					try
					{
						// A single image file takes precedence over any strip, and the assembly
						// loader is used only when a type was given.
						if (_image != null)
						{
							_icon_image = LoadFromImage(_image);
						}
						else if (_image_list != null)
						{
							if(_assembly_type != null && _image_list != null)
							{
								_icon_image = LoadFromAssembly(_assembly_type, _image_list, _image_list_index);
							}
							else
							{
								_icon_image = LoadFromImageList(_image_list, _image_list_index);
							}
						}
					}
					catch
					{
					}
				}
				return _icon_image;
			}
		}
	}
}
