// Stand-in for the three user32.dll calls that SplashScreen imports (GetDesktopWindow, SetParent,
// SetWindowPos), for Mono's Windows Forms on X11. It is not Windows' user32: it moves and raises
// the X windows behind a control's handle with Xlib. Built with gcc into libuser32.so.
#include <X11/Xlib.h>

static Display *display = 0;

// Opens the display named in DISPLAY on first use
static Display *GetDisplay( void )
{
	if( 0 == display )
	{
		display = XOpenDisplay( 0 );
	}
	return display;
}

// Under Mono a control's handle is an inner X window inside an outer one of the same size; the
// outer one is the window that hangs in Mono's hidden top-level window. Returns the parent of
// the window (0 on failure).
static Window GetParentWindow( Window window )
{
	Window root, parent, *children;
	unsigned int count;

	if( 0 == GetDisplay() || !XQueryTree( display, window, &root, &parent, &children, &count ) )
	{
		return 0;
	}
	if( children )
	{
		XFree( children );
	}
	return parent;
}

// The root window of the display
unsigned long GetDesktopWindow( void )
{
	return GetDisplay() ? DefaultRootWindow( display ) : 0;
}

// Moves the outer window of the child onto the new parent at the same place, and returns its
// old parent (0 on failure).
unsigned long SetParent( unsigned long hChild, unsigned long hParent )
{
	XWindowAttributes attributes;

	Window outer = GetParentWindow( hChild );
	Window parent = outer ? GetParentWindow( outer ) : 0;
	if( 0 == parent || !XGetWindowAttributes( display, outer, &attributes ) )
	{
		return 0;
	}
	XReparentWindow( display, outer, hParent, attributes.x, attributes.y );
	XFlush( display );
	return parent;
}

// Only the z-order change that SplashScreen asks for (HWND_TOPMOST with SWP_NOSIZE|SWP_NOMOVE):
// raises the outer window of the control. Nonzero on success.
int SetWindowPos( unsigned long hWnd, long hWndInsertAfter, int X, int Y, int cx, int cy, unsigned int uFlags )
{
	Window outer = GetParentWindow( hWnd );
	if( 0 == outer )
	{
		return 0;
	}
	XRaiseWindow( display, outer );
	XFlush( display );
	return 1;
}
