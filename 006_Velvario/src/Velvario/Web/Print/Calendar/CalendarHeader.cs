using System;
using System.ComponentModel;
using System.Windows.Forms;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Calendar
{
    /// <summary>
    /// Summary description for CalendarHeader.
    /// </summary>
    public class CalendarHeader : ListView
    {
        // The Windows message for notifications.
        private const int WM_NOTIFY = 0x004e;

        // The header message for column changing (initiated by user).  We skip fixed width
        //	and (for now) columns count changing.
        private const int HDN_HEADERCHANGED = -(300 + 27);

        /// <summary>
        /// Represents an NMHDR Win32 structure.
        /// </summary>
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;
        }

        private ColumnHeader columnHeaderSunday;
        private ColumnHeader columnHeaderMonday;
        private ColumnHeader columnHeaderTuesday;
        private ColumnHeader columnHeaderWednesday;
        private ColumnHeader columnHeaderThursday;
        private ColumnHeader columnHeaderFriday;
        private ColumnHeader columnHeaderSaturday;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The blank column stays first in the list; SetScroll can take it off along with the
        /// weekdays.
        /// </summary>
        private ColumnHeader columnHeaderFalse;	// The header to show whene the header is at -1.

        private ColumnHeader[] columns;	// To sotre the columns.
        public int ColumnWidth = 100;	// The new Width of every column.
        Velvario.ZENBETRO.Mpp.ViewData ViewData;

        private bool resize;	// To know if the user asked for a resize.

        public CalendarHeader()
        {
            InitializeComponent();
            columns = new ColumnHeader[ 7 ];
            // Columns[0] is the blank column, so the weekdays Sunday to Saturday are items 1 to 7.
            for ( int i = 1; i < 8; i++ )
            {
                columns[ i - 1 ] = Columns[ i ];
            }
            SetLanguage( false );
        }

        public void InitHeader( Velvario.ZENBETRO.Mpp.ViewData ViewData )
        {
            this.ViewData = ViewData;
        }
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Composant Designer generated code
        private void InitializeComponent()
        {
            this.columnHeaderSunday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMonday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTuesday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderWednesday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderThursday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFriday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSaturday = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFalse = new System.Windows.Forms.ColumnHeader();

            this.columnHeaderSunday.Text = "Sunday";
            this.columnHeaderSunday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderMonday.Text = "Monday";
            this.columnHeaderMonday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderTuesday.Text = "Tuesday";
            this.columnHeaderTuesday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderWednesday.Text = "Wednesday";
            this.columnHeaderWednesday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderThursday.Text = "Thursday";
            this.columnHeaderThursday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderFriday.Text = "Friday";
            this.columnHeaderFriday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderSaturday.Text = "Saturday";
            this.columnHeaderSaturday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.columnHeaderFalse.Text = "";
            this.columnHeaderFalse.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.AutoArrange = false;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
																				this.columnHeaderFalse,
																				this.columnHeaderSunday,
																				this.columnHeaderMonday,
																				this.columnHeaderTuesday,
																				this.columnHeaderWednesday,
																				this.columnHeaderThursday,
																				this.columnHeaderFriday,
																				this.columnHeaderSaturday} );
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            LabelWrap = false;
            MultiSelect = false;
            Scrollable = false;
            Size = new System.Drawing.Size( 0, 0 );
            View = System.Windows.Forms.View.Details;
        }
        #endregion

        /// <summary>
        /// Catch messages from the header in order to catch column width modification.
        /// </summary>
        /// <param name="message">The Windows message to process.</param>
        protected override void WndProc( ref Message message )
        {
            // Holder for retrieval and comparison.
            int msg = message.Msg;

            // Check if this is a notification message.
            if ( msg == WM_NOTIFY )
            {
                // Cast the message to an NMHDR structure. 
                CalendarHeader.NMHDR header =
                    (CalendarHeader.NMHDR)message.GetLParam( typeof( CalendarHeader.NMHDR ) );


                // Writes every notification code to the console.
                System.Console.WriteLine( header.code.ToString() );

                switch ( header.code )
                {
                    case HDN_HEADERCHANGED:  // must refresh drawing....
                        resize = true;
                        break;
                    // A double-click on a divider is swallowed, so it never reaches the default
                    // auto-size.
                    case -325/*HDN_DIVIDERDBLCLICK*/:
                        return;
                    case -12/*NM_CUSTOMDRAW*/:
                        // The new width is read only on the next custom draw after a header
                        // change, when the column widths have been updated.
                        if ( resize )
                        {
                            resize = false;
                            ResizeHeader();
                        }
                        break;
                    default:
                        break;
                }
            }
            // Let the default procedure handle the message.
            base.WndProc( ref message );
        }
        /// <summary>
        /// Get the new width of colums and apply the changings.
        /// </summary>
        private void ResizeHeader()
        {
            // get the width;
            foreach ( ColumnHeader col in Columns )
            {
                // Takes the first column whose width differs from the shared width; it is the one
                // the user dragged.
                if ( ColumnWidth != col.Width )
                {
                    ColumnWidth = col.Width;
                    break;
                }
            }

            // Maintains width from 20 pixels to 200 pixels
            if ( ColumnWidth < 20 ) ColumnWidth = 20;
            if ( ColumnWidth > 200 ) ColumnWidth = 200;

            // Size of the list control;
            int width = ColumnWidth * Columns.Count;

            // The control is sized to fit every column exactly.
            this.Width = width;

            foreach ( ColumnHeader col in Columns )
            {
                col.Width = ColumnWidth;
            }
        }

        /// <summary>
        /// Set the width of the list for the current scroll position.
        /// Optionnaly add and remove some colomns
        /// </summary>
        /// <param name="offset">Scroll position, between -1 to 5.</param>
        public void SetScroll( int offset )
        {
            bool empty = false;

            int count = Columns.Count;

            // Removes columns from the left until 7 - offset remain: offset 2 leaves Tuesday to
            // Saturday.
            for ( int i = 0; i < count - ( 7 - offset ); i++ )
            {
                Columns.RemoveAt( 0 );
            }

            count = Columns.Count;
            for ( int i = 0; i < 7 - offset - count; i++ )
            {
                empty = true;
                // Weekdays are put back from the right end of the week leftward, each reset to the
                // shared width.
                ColumnHeader col = ( 7 - count - i - 1 >= 0 ) ? columns[ 7 - count - i - 1 ] : columnHeaderFalse;
                col.Width = ColumnWidth;
                col.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                Columns.Insert( 0, col );
            }

            if ( empty )
            {
                // Inserting and then removing a blank column in front makes the header align the
                // restored columns again.
                Columns.Insert( 0, "", 1, System.Windows.Forms.HorizontalAlignment.Center );

                for ( int i = 1; i < Columns.Count; i++ )
                {
                    Columns[ i ].TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                }
                Columns.RemoveAt( 0 );
            }
            // Size of the list control;
            int width = ColumnWidth * Columns.Count;

            this.Width = width;
        }

        // set the caption for redondent columns 
        public void SetLanguage( bool ByPass )
        {
        }
    }
}
