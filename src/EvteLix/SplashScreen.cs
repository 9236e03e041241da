using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EvteLix
{
	/// <summary>
	/// The SplashScreen provides methods that allow a splash screen to be displayed when
	/// an application has a large startup time.
	/// </summary>
	public sealed class SplashScreen : Control
	{
		#region Interop for setting the window of control

		/// <summary>
		/// There is a single shared instance, created lazily by Instance. All static setters go
		/// through Instance, so they create it on first use.
		/// </summary>
		private static SplashScreen m_Instance		= null;
		private static object m_LockObject			= new object();
		const int WS_EX_TOPMOST						= 0x00000008;
		const int WS_EX_TOOLWINDOW					= 0x00000080;
		const uint SWP_NOSIZE						= 0x0001;
		const uint SWP_NOMOVE						= 0x0002;
		const int HWND_TOPMOST						= -1;

		/// <summary>
		/// Get the handle to the desktop window.
		/// </summary>
		/// <returns>The handle to the desktop window</returns>
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern System.IntPtr GetDesktopWindow();

		/// <summary>
		/// Set the parent window of the child window
		/// </summary>
		/// <param name="hChild">A handle to the child window</param>
		/// <param name="hParent">A handle to the parent window</param>
		/// <returns>A handle to the child parent window</returns>
		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern System.IntPtr SetParent(System.IntPtr hChild,System.IntPtr hParent);

		/// <summary>
		/// Set the specified window's size, position, and place in the z-order.
		/// </summary>
		/// <param name="hWnd">Handle to the window</param>
		/// <param name="hWndInsertAfter">Handle to the window to precede the positioned window in the Z order.</param>
		/// <param name="X">The new position of the left side of the window, in client coordinates.</param>
		/// <param name="Y">The new position of the top of the window, in client coordinates.</param>
		/// <param name="cx">The new width of the window, in pixels.</param>
		/// <param name="cy">The new height of the window, in pixels.</param>
		/// <param name="uFlags">The window sizing and positioning flags.</param>
		/// <returns>true  if the function succeeds, false  if the function fails</returns>
		[DllImport("user32.dll", SetLastError=true, CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
		public static extern int SetWindowPos(System.IntPtr hWnd,System.IntPtr hWndInsertAfter,int X,int Y,int cx,int cy,uint uFlags);

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor
		/// </summary>
		private SplashScreen()
		{
			// Default the titletext to empty
			TitleString = string.Empty;

			// Default the dependent text to empty
			CommentaryString = string.Empty;

			// Every string starts empty rather than null, and OnPaint treats an empty string as
			// "draw nothing".
			BackingPaperString =string.Empty;
		
			BackingPaperHeadingString = string.Empty;

			PyramagerString = string.Empty;

			PyramagerHeadingString =string.Empty;
		
			AddOnString = string.Empty;

			WebString = string.Empty;

			MessageString = string.Empty;


			// Turn on optimised double buffering
			SetStyle( ControlStyles.DoubleBuffer, true );
			// UserPaint and AllPaintingInWmPaint route all drawing through OnPaintBackground and
			// OnPaint. Together with DoubleBuffer, this avoids flicker from the Refresh calls that
			// every setter makes.
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );

			// Set up the format for the text
			m_stringFormat = new StringFormat();
			// NoWrap keeps each string on one line. MeasureString then returns a single-line
			// height, which is added to m_nTextOffsetY.
			m_stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
			m_stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

			// Set the top of the text
			m_nTextOffsetY = 0;
			// The title is drawn at x = 38 + 216 = 254, and both headings at x = 38 + 2 = 40.
			m_nTextOffsetX = 38;

			// Default the spacing between vertical text items
			m_nLeading = 45;

			// The window starts hidden, and BeginDisplay makes it visible. Both paint methods draw
			// nothing while Visible is false.
			Visible = false;

			// The default size is used only until a background image is set.
			// OnBackgroundImageChanged then replaces it with the image's size.
			Width = 600;
			Height = 330;
		}

		/// <summary>
		/// Commence destruction and eventually be collected
		/// </summary>
		/// <param name="disposing">True to dispose of managed resources</param>
		/// <seealso cref="Control"/>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Delete the text format
				m_stringFormat.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Handles handle create events
		/// </summary>
		/// <param name="e"></param>
		/// <seealso cref="Control"/>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			// Handle is read here, which forces the handle to exist. The window is then reparented
			// to the desktop so it stands alone with no owning form.
			if( this.Handle != System.IntPtr.Zero )
			{
				System.IntPtr hDesktopWindow = SplashScreen.GetDesktopWindow();

				SplashScreen.SetParent( this.Handle, hDesktopWindow );
			}

			// everything else is default
			base.OnHandleCreated( e );
		}

		#endregion


		#region Paint routines

		/// <summary>
		/// Paints the entire background, either with the background image
		/// or with the background colour.
		/// </summary>
		/// <param name="e">Specifies information about the paint event</param>
		/// <seealso cref="Control"/>
		protected override void OnPaintBackground( System.Windows.Forms.PaintEventArgs e )
		{
			// Check the control is the correct size before painting
			if((Bounds.Width > 0 && Bounds.Height > 0 && Visible ) )
			{
				try
				{
					// Prepare the rectangle
					Rectangle r = new Rectangle( 0, 0, Bounds.Width, Bounds.Height );

					// Prepare the graphics
					Graphics g = e.Graphics;

					// Apply the clipping rectangle
					g.SetClip( e.ClipRectangle );

					// Check for background image
					if( null == BackgroundImage )
					{
						// Create a brush
						SolidBrush sb = new SolidBrush( BackColor );

						// Fill the background
						g.FillRectangle( sb, r );

						// Destroy the brush.
						sb.Dispose();
					}
					else
					{
						// Draw the bitmap, stretching it in each direction if required.
						g.DrawImage( BackgroundImage, r, 0, 0, BackgroundImage.Width, BackgroundImage.Height, GraphicsUnit.Pixel );
					}
				}
				catch(System.Exception e2)
				{
					// StackFrame(true) describes this method. The file line number is 0 when no
					// symbol file is present.
					System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(true);

					System.Console.WriteLine( "\nException: {0}, \n\t{1}, \n\t{2}, \n\t{3}\n", this.GetType().ToString(), sf.GetMethod().ToString(), sf.GetFileLineNumber(), e2.Message );				
				}
			}
		}

		/// <summary>
		/// Paints the text of the entire control
		/// </summary>
		/// <param name="e">Specifies information about the paint event</param>
		/// <seealso cref="Control"/>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{

				// Check the control is the correct size before painting
				if((Bounds.Width > 0 ) && (Bounds.Height > 0 ) && (Visible  ) )
				{
					// Every item is drawn at a fixed pixel position inside the 600x330 layout, or
					// the size of the image. If an image of a different size is used, that image
					// is resized around the text, but the text does not move.
					try
					{
						// Prepare the graphics
						Graphics g = e.Graphics;

						// Apply the clipping rectangle
						g.SetClip( e.ClipRectangle );

						// Set high quality output
						g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

						// Get the height of the client area
						float fHeight = this.ClientRectangle.Height;

						// Set the text baseline to the top of the lower third of the
						// the control. We accumulate the y-offset for each item of text
						// we draw. We need to know how high each item of text is so we know
						// how much to change the offset. Each lot of text gets ceil'd to an int
						// and the leading (line spacing) is added.
						m_nTextOffsetY = System.Convert.ToInt32(System.Math.Ceiling( fHeight / 3 * 2 ) ) + m_nLeading;

						// Check for title string
						if( TitleString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( this.Font, FontStyle.Regular );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( TitleString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + m_nTextOffsetX + 216,
								this.ClientRectangle.Top + 13, 
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( TitleString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}

						// Check for backing paper string
						if( BackingPaperString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( "Verdana", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( BackingPaperString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 42, 
								this.ClientRectangle.Top + 165,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( BackingPaperString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}
						
						// Check for backing paper heading string
						if( BackingPaperHeadingString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( "Verdana", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( BackingPaperHeadingString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + m_nTextOffsetX + 2,
								this.ClientRectangle.Top + 140,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( BackingPaperHeadingString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}
		
						// Check for pyramager  string
						if( PyramagerString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( "Verdana", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( PyramagerString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 42, 
								this.ClientRectangle.Top + 225,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( PyramagerString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}

						// The headings use Verdana 12, and the status lines beneath them use
						// Verdana 8. The Backing Paper heading at y=140 sits above its status at
						// y=165, and the Pyramager heading at y=200 sits above its status at
						// y=225.
						if( PyramagerHeadingString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( "Verdana", 12.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( PyramagerHeadingString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + m_nTextOffsetX + 2,
								this.ClientRectangle.Top + 200,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( PyramagerHeadingString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}

						// Check for add on string
						if( AddOnString != System.String.Empty )
						{
							// Prepare the font
							Font f =  new Font( "Verdana", 8.0f, FontStyle.Regular, GraphicsUnit.Point, 0 );

							// Calculate the size of the string
							SizeF sz = g.MeasureString( AddOnString, f, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 42, 
								this.ClientRectangle.Top + 105,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( AddOnString, f, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();

							// Delete the font.
							f.Dispose();
						}
						
						// Check for web string
						if( WebString != System.String.Empty )
						{
							// Calculate the size of the string
							SizeF sz = g.MeasureString( WebString, this.Font, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 238, 
								this.ClientRectangle.Top + 280,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( WebString, this.Font, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();
						}

						// Check for message string
						if( MessageString != System.String.Empty )
						{
							// Calculate the size of the string
							SizeF sz = g.MeasureString( MessageString, this.Font, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 113, 
								this.ClientRectangle.Top + 300,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( MessageString, this.Font, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();
						}

						// Check for commentry string
						if( CommentaryString != System.String.Empty )
						{
							// Calculate the size of the string
							SizeF sz = g.MeasureString( CommentaryString, this.Font, this.ClientRectangle.Width, m_stringFormat );

							// Calculate the offset of the title text
							m_nTextOffsetY += System.Convert.ToInt32(System.Math.Ceiling(sz.Height));

							// Create position of the text
							RectangleF rc = new RectangleF(
								this.ClientRectangle.Left + 148,
								this.ClientRectangle.Top + 38,
								sz.Width,
								sz.Height );

							// Create a brush
							SolidBrush sb = new SolidBrush( System.Drawing.Color.White );

							// Paint the string on the window
							g.DrawString( CommentaryString, this.Font, sb, rc, m_stringFormat);

							// Delete the brush.
							sb.Dispose();
						}
					}
					catch(System.Exception e2)
					{
						// Paint errors are only written to the console, so a failed item leaves
						// the rest of that paint pass undrawn.
						System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(true);

						System.Console.WriteLine( "\nException: {0}, \n\t{1}, \n\t{2}, \n\t{3}\n", this.GetType().ToString(), sf.GetMethod().ToString(), sf.GetFileLineNumber(), e2.Message );
					}
				}
		}

		/// <summary>
		/// Respond to background image changed events.
		/// </summary>
		/// <param name="e">Specifies information about the changed event</param>
		/// <seealso cref="Control"/>
		protected override void OnBackgroundImageChanged(System.EventArgs e)
		{
			// Base class
			base.OnBackgroundImageChanged(e);

				// Check for a background image
			if( BackgroundImage != null )
			{
				// Make the window the size of the background image as the control
				// expands to cover the window again. The image is unlikely to change
				// so we do this here, not in the paint routine.
				Width = BackgroundImage.Width;
				// The window is resized to the image before Reorient, because centring uses the
				// current Width and Height. For example, in a 1920x1040 working area, a 600x330
				// image lands at (660, 355).
				Height = BackgroundImage.Height;

				// Reorient to centre the window on the desktop again
				Reorient();
			}

			// Update the window
			Refresh();
		}
		#endregion

		#region Protected Properties


		/// <summary>
		/// Get the creation parameters
		/// </summary>
		protected override System.Windows.Forms.CreateParams CreateParams
		{
			// WS_EX_TOPMOST keeps the splash above other windows, and WS_EX_TOOLWINDOW keeps it
			// off the taskbar. A zero Parent creates it as a top-level window, which
			// OnHandleCreated then reparents to the desktop.
			get
			{
				// Derive creation parameters
				CreateParams cp = base.CreateParams;

				// We want no taskbar button nor sizing border and should be a topmost window.
				cp.ExStyle |= (WS_EX_TOPMOST | WS_EX_TOOLWINDOW);

				// We will put this on the desktop window.
				cp.Parent = System.IntPtr.Zero;
		
				// Return the parameters
				return cp;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Move the window to the centre of the work area
		/// </summary>
		private void Reorient()
		{
			// Prepare the rectangle
			System.Drawing.Rectangle r = System.Windows.Forms.SystemInformation.WorkingArea;

			// Calculate the left edge
			int nLeft = r.Left + (r.Width - Width) / 2;

			// Calculate the top edge
			int nTop = r.Top + (r.Height - Height) / 2;

			// Set the location
			Location = new Point( nLeft, nTop );
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Display the window
		/// </summary>
		static public void BeginDisplay()
		{
			// Place the window
			Instance.Reorient();

			// Show the window state
			Instance.Visible = true;

			// see if we are already created
			if( false == Instance.Created )
			{
				// CreateControl makes the handle exist before SetWindowPos below. SetWindowPos
				// with NOSIZE|NOMOVE only changes the z-order to HWND_TOPMOST, keeping the
				// position set by Reorient.
				Instance.CreateControl();
			}

			// Stop this window sitting behind all apps due to it being a parent window
			SplashScreen.SetWindowPos(Instance.Handle,(System.IntPtr)HWND_TOPMOST, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE );

			// Brute force paint
			Instance.Refresh();
		}

		/// <summary>
		/// Hide the splash screen
		/// </summary>
		/// <seealso cref="SplashScreen.BeginDisplay"/>
		static public void EndDisplay()
		{
			// Hide window
			Instance.Visible = false;
		}

		/// <summary>
		/// Set the title banner string
		/// </summary>
		/// <param name="title">The title banner string</param>
		/// <seealso cref="SplashScreen.SetCommentaryString"/>
		static public void SetTitleString( string title )
		{
			// Set up the string
			Instance.TitleString = title;
		}

		/// <summary>
		/// Set the commentary string
		/// </summary>
		/// <param name="commentary">The commentary string</param>
		/// <seealso cref="SplashScreen.SetTitleString"/>
		static public void SetCommentaryString( string commentary )
		{
			// Set up the commentary
			Instance.CommentaryString = commentary;
		}

		/// <summary>
		/// Set the backing paper string
		/// </summary>
		/// <param name="backingpaper">the backing paper string</param>
		/// <seealso cref="SplashScreen.SetBackingPaperHeadingString"/>
		static public void SetBackingPaperString( string backingpaper )
		{
			// Set up the string
			Instance.BackingPaperString = backingpaper;
		}

		/// <summary>
		/// Set the backing paper heading message string
		/// </summary>
		/// <param name="backingpaperheading">The backing paper heading string</param>
		/// <seealso cref="SplashScreen.SetBackingPaperString"/>
		static public void SetBackingPaperHeadingString( string backingpaperheading )
		{
			// Set up the string
			Instance.BackingPaperHeadingString = backingpaperheading;
		}

		/// <summary>
		/// Set the pyramager string
		/// </summary>
		/// <param name="pyramager">The pyramager string</param>
		/// <seealso cref="SplashScreen.SetPyramagerHeadingString"/>
		static public void SetPyramagerString( string pyramager )
		{
			// Set up the string
			Instance.PyramagerString = pyramager;
		}
		
		/// <summary>
		/// Set the pyramager heading string
		/// </summary>
		/// <param name="pyramagerheading">the pyramager heading string</param>
		/// <seealso cref="SplashScreen.SetPyramagerString"/>
		static public void SetPyramagerHeadingString( string pyramagerheading )
		{
			// Set up the string
			Instance.PyramagerHeadingString = pyramagerheading;
		}
		
		/// <summary>
		/// Set the add on string
		/// </summary>
		/// <param name="addon">The add on string</param>
		/// <seealso cref="SplashScreen.SetWebString"/>
		static public void SetAddOnString( string addon )
		{
			// Set up the string
			Instance.AddOnString = addon;
		}

		/// <summary>
		/// Set the web string
		/// </summary>
		/// <param name="web">The web string</param>
		/// <seealso cref="SplashScreen.SetMessageString"/>
		static public void SetWebString( string web )
		{
			// Set up the string
			Instance.WebString = web;
		}

		/// <summary>
		/// Set the message string
		/// </summary>
		/// <param name="message">The message string</param>
		/// <seealso cref="SplashScreen.SetWebString"/>
		static public void SetMessageString( string message )
		{
			// Set up the string
			Instance.MessageString = message;
		}
		
		public static void SetBackgroundImageold( System.Drawing.Image image )
		{
		}

		/// <summary>
		/// Sets the splash screen to use the resource bitmap.
		/// </summary>
		public static void SetBackgroundImage()
		{
			// Set the background to be the image
			Instance.BackgroundImage = WindowsApplication1.Resources.SplashScreen;
		}

		/// <summary>
		/// Sets the background image of the splash screen
		/// </summary>
		/// <remarks>
		/// If the Image being passed in is contained in the main Form's Resources, you do not
		/// need to Dispose() of that image. If it is not, you should manage the disposing of this image object.
		/// </remarks>
		/// <param name="image">Image instance used for the background image of the splash screen.</param>
		public static void SetBackgroundImage( System.Drawing.Image image )
		{
			// Set the background to be the image
			Instance.BackgroundImage = image;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Get the single instance of the splash screen class
		/// </summary>
		public static SplashScreen Instance
		{
			// This getter is the single entry point for the window, and it never returns null.
			get
			{
				// The lock makes the null/disposed check and the creation one step, so two threads
				// cannot each build a window. A disposed instance is replaced by a fresh one with
				// all strings empty.
				lock( m_LockObject )
				{
					// Check for a live instance
					if( null == m_Instance || m_Instance.IsDisposed )
					{
						// Allocate the object
						m_Instance = new SplashScreen();	
					}
					return m_Instance;
				}
			}
		}

		/// <summary>
		/// Commentary string accessor
		/// </summary>
		private string CommentaryString
		{
			get{ return m_strCommentaryString; }
			// Each string setter calls Refresh, so every assignment repaints the window at once,
			// even before it is shown.
			set
			{
				// Commit the update
				m_strCommentaryString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// Backing paper string accessor
		/// </summary>
		private string BackingPaperString
		{
			get{ return m_strBackingPaperString; }
			set
			{
				// Commit the update
				m_strBackingPaperString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// Backing paper heading string accessor
		/// </summary>
		private string BackingPaperHeadingString
		{
			get{ return m_strBackingPaperHeadingString; }
			set
			{
				// Commit the update
				m_strBackingPaperHeadingString = value;

				// Repaint
				Refresh();
			}
		}
		
		/// <summary>
		/// Pyramager string accessor
		/// </summary>
		private string PyramagerString
		{
			get{ return m_strPyramagerString; }
			set
			{
				// Commit the update
				m_strPyramagerString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// Pyramager heading string accessor
		/// </summary>
		private string PyramagerHeadingString
		{
			get{ return m_strPyramagerHeadingString; }
			set
			{
				// Commit the update
				m_strPyramagerHeadingString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// add on string accessor
		/// </summary>
		private string AddOnString
		{
			get{ return m_strAddOnString; }
			set
			{
				// Commit the update
				m_strAddOnString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// web string accessor
		/// </summary>
		private string WebString
		{
			get{ return m_strWebString; }
			set
			{
				// Commit the update
				m_strWebString = value;

				// Repaint
				Refresh();
			}
		}

		/// <summary>
		/// message string accessor
		/// </summary>
		private string MessageString
		{
			get{ return m_strMessageString; }
			set
			{
				// Commit the update
				m_strMessageString = value;

				// Repaint
				Refresh();
			}
		}
		/// <summary>
		/// Title string accessor
		/// </summary>
		private string TitleString
		{
			get{ return m_strTitleString; }
			set
			{
				// Commit the update
				m_strTitleString = value;

				// Repaint
				Refresh();
			}
		}

		#endregion

		#region Private Data

		// The title string
		private string m_strTitleString;

		// The addtional commentorary string
		private string m_strCommentaryString;

		// The addtional backing paper message string
		private string m_strBackingPaperString;

		// The addtional backing paper heading message string
		private string m_strBackingPaperHeadingString;

		// The addtional pyramager message string
		private string m_strPyramagerString;

		// The addtional pyramager heading message string
		private string m_strPyramagerHeadingString;
		
		/// <summary>
		/// The add-on, web and message strings follow the same rule as the others: empty means the
		/// item is not painted.
		/// </summary>
		private string m_strAddOnString;

		private string m_strWebString;
		private string m_strMessageString;

		// The string format for the text
		private System.Drawing.StringFormat m_stringFormat;

		// The next text offset
		private int m_nTextOffsetY;
		/// <summary>
		/// m_nTextOffsetX is the horizontal base for the title and headings. The other items use
		/// absolute x values.
		/// </summary>
		private int m_nTextOffsetX;
		// The text leading
		private int m_nLeading;

		#endregion
	}
}
