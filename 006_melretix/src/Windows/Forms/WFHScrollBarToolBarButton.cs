/*
 * Provides toolbar buttons whose settings can be chained through indexers that change the button
 * and return it. A subclass maps the interface's checked, enabled and visible flags onto the
 * button's Pushed, Enabled and Visible. Images can be given directly, taken from an ImageList
 * entry, or cut as a square tile from a horizontal strip, loaded from a resources file or already
 * in memory.
 */
using melretix.Application;
using melretix.Application.Framework;
using melretix.Application.InterfaceBuilder;
using System;
using System.Drawing;
using _Forms = System.Windows.Forms;

namespace melretix.Windows.Forms
{
  public class ConfigurableToolBarButton :
  _Forms.ToolBarButton
  {
    public System.Drawing.Image
      Image;
    private void
      internal_construct(string text)
    {
      this.ToolTipText =
      text;
    }
    /// <summary>
    /// The text becomes the tooltip only; no caption is set.
    /// </summary>
    public ConfigurableToolBarButton(string text) : base()
    {
      internal_construct(text);
    }
    public ConfigurableToolBarButton(string text, EventHandler onClick) : base()
    {
      this.Click += onClick;
      internal_construct(text);
    }

    public ConfigurableToolBarButton this[_Forms.ToolBarButtonStyle
      toolBarButtonStyle]
    {
      get
      {
        this.Style =
        toolBarButtonStyle;
        return (this);
      }
    }

    public ConfigurableToolBarButton this[EventHandler onClick]
    {
      get
      {
        if (onClick != null)
        {
          this.Click += onClick;
        }
        return (this);
      }
    }

    /// <summary>
    /// Treats the file as a strip of square tiles as tall as the bitmap, with tile n starting at x
    /// = Height * n. For a 16-pixel-high strip, index 2 copies x 32 to 47. An index past the last
    /// tile makes Clone throw. The path is ResourcesDirectory plus imageList with no separator
    /// added.
    /// </summary>
    public ConfigurableToolBarButton this[string imageList,
      int imageIndex]
    {
      get
      {
        var bitmap = new
        System.Drawing.Bitmap(Workspace.ResourcesDirectory+imageList);
        Image =
        bitmap.Clone(new System.Drawing.Rectangle(bitmap.Height*imageIndex,
        0,
        bitmap.Height,
        bitmap.Height), bitmap.PixelFormat);
        return (this);
      }
    }

    public ConfigurableToolBarButton this[System.Drawing.Image image]
    {
      get
      {
        this.Image =
        image;
        return (this);
      }
    }

    public ConfigurableToolBarButton this[_Forms.ImageList
      imageList, int imageIndex]
    {
      get
      {
        this.Image =
        imageList.Images[imageIndex];
        return (this);
      }
    }

    /// <summary>
    /// Cuts the same square tile as the file-based overload, from a bitmap already in memory.
    /// </summary>
    public ConfigurableToolBarButton this[Bitmap imageList,
      int imageIndex]
    {
      get
      {
        this.Image =
        imageList.Clone(new
        System.Drawing.Rectangle(imageList.Height*imageIndex,
        0, imageList.Height, imageList.Height),
        imageList.PixelFormat);
        return (this);
      }
    }

    /// <summary>
    /// Raises this class's own Click event with empty EventArgs; with no subscribers, nothing
    /// happens.
    /// </summary>
    public void
      PerformClick()
    {
      if(Click != null)
      Click(this, new EventArgs());
    }
    public event EventHandler
      Click;
  }
  public class UserCommandToolBarButton :
  ConfigurableToolBarButton,
  IUserCommandUserInterface
  {
    private void
      internal_construct()
    {
    }
    public UserCommandToolBarButton(string text) : base(text)
    {
      internal_construct();
    }
    public
      UserCommandToolBarButton(string text, EventHandler onClick) : base(text, onClick)
    {
      internal_construct();
    }
    /// <summary>
    /// Checked maps to Pushed, the drawn pressed state of the button.
    /// </summary>
    bool
      IUserCommandUserInterface.Checked
    {
      get
      {
        return(this.Pushed);
      }
      set
      {
        this.Pushed =
        value;
      }
    }
    bool
      IUserCommandUserInterface.Enabled
    {
      get
      {
        return(Enabled);
      }
      set
      {
        Enabled =
        value;
      }
    }
    bool
      IUserCommandUserInterface.Visible
    {
      get
      {
        return(Visible);
      }
      set
      {
        Visible =
        value;
      }
    }
  }
}
