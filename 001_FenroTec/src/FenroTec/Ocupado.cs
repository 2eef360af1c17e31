/*
 * Disables a control and shows the wait cursor while work runs. A nesting counter makes nested
 * set/reset pairs act only once. Only the first set disables the control, and only the reset that
 * brings the counter back to zero re-enables it and restores the default cursor. The constructor
 * starts the control enabled.
 */
using System;
using System.Windows.Forms;

namespace FenroTec
{
	public class Ocupado
	{
		private int nível;
		private Control controle;

		//------------------------
		public Ocupado( Control controle1)
		{
			this.controle = controle1;
			controle.Enabled = true;
		}

		//------------------------
		public void set()
		{
			try
			{
                if (nível == 0)
				{
					if (controle.Parent == null)
					{
						Cursor.Current = Cursors.WaitCursor;
					}
					else
					{
                        Cursor.Current = Cursors.WaitCursor;
                    }
					controle.Enabled = false;
				}
                nível ++;
            }
			catch( Exception e)
			{
				Util.TrataErro("26-UT:"+e.ToString());
			}
		}

		//------------------------
		public void reset()
		{
			try
			{
				nível--;
				// Extra resets clamp the counter at zero.
				if ( nível < 0) nível = 0;
				if ( nível == 0)
				{
					if (controle.Parent == null)
					{
                        Cursor.Current = Cursors.Default;
                    }
					else
					{
                        Cursor.Current = Cursors.Default;
                    }
					controle.Enabled = true;
				}
			}
			catch( Exception e)
			{
				Util.TrataErro("27-UT:"+e.ToString());
			}
		}
	}
}
