/*
 * Declares the server controls of a print page-setup form as protected fields of a partial Page
 * class, grouped into page, margins, header, footer, legend, print options, timescale, calendar
 * view and action buttons. It holds no logic of its own. ASP.NET assigns each field only when the
 * page markup declares a control whose ID matches the field name.
 */
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using Velvario.Drawing;
using Velvario.ZENBETRO;
using Velvario.Offscreen;
using Velvario.Layouts;
using Velvario.Migration;
using Velvario.Marquee;

namespace Velvario.Web.Print
{
	public partial class Migrated_PageSetup : System.Web.UI.Page
	{
		/// <summary>
		/// The form that hosts every control below; a field with no matching element in the markup
		/// stays null.
		/// </summary>
		protected HtmlForm Form1;

		/// <summary>
		/// Orientation, scaling and paper controls; scaling percentage and fit-to width and height
		/// arrive as TextBox strings, so any reader must parse and range-check them.
		/// </summary>
		protected RadioButton RadioButtonOrientationPortrait;
		protected RadioButton RadioButtonOrientationLandscape;
		protected RadioButton RadioButtonScalingAdjust;
		protected TextBox TextBoxScaling;
		protected RadioButton RadioButtonScalingFitTo;
		protected TextBox TextBoxFitToWide;
		protected TextBox TextBoxFitToTall;
		protected DropDownList DropDownListPaperSize;
		protected TextBox TextBoxFirstPageNumber;

		protected RadioButton RadioButtonUnitsCentimeters;
		protected RadioButton RadioButtonUnitsInches;
		protected TextBox TextBoxMarginsTop;
		protected TextBox TextBoxMarginsLeft;
		protected TextBox TextBoxMarginsRight;
		protected TextBox TextBoxMarginsBottom;
		protected RadioButton RadioButtonBordersEveryPage;
		protected RadioButton RadioButtonBordersOuterPages;
		protected RadioButton RadioButtonBordersNone;

		/// <summary>
		/// Header sections are HtmlTextArea controls, whose content is read through Value rather
		/// than Text as on the TextBox fields.
		/// </summary>
		protected HtmlTextArea TextAreaHeaderLeft;
		protected HtmlTextArea TextAreaHeaderCenter;
		protected HtmlTextArea TextAreaHeaderRight;
		protected Label LabelHeaderGeneral;
		protected DropDownList DropDownHeaderGeneral;
		protected Label LabelHeaderProjectFields;
		protected DropDownList DropDownHeaderProjectFields;

		protected HtmlTextArea TextAreaFooterLeft;
		protected HtmlTextArea TextAreaFooterCenter;
		protected HtmlTextArea TextAreaFooterRight;
		protected Label LabelFooterGeneral;
		protected DropDownList DropDownFooterGeneral;
		protected Label LabelFooterProjectFields;
		protected DropDownList DropDownFooterProjectFields;

		protected RadioButton RadioButtonLegendEveryPage;
		protected RadioButton RadioButtonLegendLegendPage;
		protected RadioButton RadioButtonLegendNone;

		protected CheckBox CheckBoxPrintAllColumns;
		protected CheckBox CheckBoxPrintFirstColumns;
		protected TextBox TextBoxPrintNumberOfColumns;
		protected CheckBox CheckBoxPrintNotes;
		protected CheckBox CheckBoxPrintBlankPages;

		/// <summary>
		/// Each timescale bound is split over a month list and day and year text boxes, so a date
		/// is built from three controls and can be invalid, for example day 31 in a 30-day month.
		/// </summary>
		protected RadioButton RadioButtonTimescaleAll;
		protected RadioButton RadioButtonTimescaleDates;
		protected DropDownList DropDownListTimescaleFromMonths;
		protected TextBox TextBoxTimescaleFromDay;
		protected TextBox TextBoxTimescaleFromYear;
		protected DropDownList DropDownListTimescaleToMonths;
		protected TextBox TextBoxTimescaleToDay;
		protected TextBox TextBoxTimescaleToYear;

		protected RadioButton RadioButtonViewCalendarMonthsPerPage1;
		protected RadioButton RadioButtonViewCalendarMonthsPerPage2;
		protected CheckBox CheckBoxViewCalendarTitle;
		protected CheckBox CheckBoxViewCalendarShowAditionalTasks;
		protected RadioButton RadioButtonViewCalendarAditinalAfterEveryPage;
		protected RadioButton RadioButtonViewCalendarAditionalAfterLastPage;

		protected Button ButtonPrintPreview;
		protected Button ButtonOk;
		protected Button ButtonPrint;
	}
}
