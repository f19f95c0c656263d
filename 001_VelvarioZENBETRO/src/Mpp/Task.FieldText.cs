/*
 * Turns one field of a task, chosen by a numeric field id, into the text shown for it. A single
 * switch maps each TaskFieldConstants id to the matching property and formats it by kind. Date
 * values get the mPattern argument. Durations, work, flags and enumeration-like values mostly get
 * mLang. Costs and numbers use their parameterless ToString, and plain strings pass through
 * unchanged. A few cases add rules of their own: placeholder checks on Start, Finish and Duration,
 * HTML anchors for hyperlink fields, and an outline-number prefix on Name. Ids with no case fall
 * back to MPPFields.GetTaskPropertyValue, and a null result or an IsNull task (except for ID)
 * comes back as the empty string.
 */
using System;
using System.Web;


namespace Velvario.ZENBETRO.Mpp
{
    public partial class Task : ICloneable
    {

        /// <summary>
        /// fieldid selects the field. mPattern reaches only the date-valued properties, and mLang
        /// reaches the duration, work, flag, enumeration-like and relation-list properties. The
        /// method never returns null, because both the catch and the checks after it end with a
        /// string.
        /// </summary>
        public string GetTaskFieldText(int fieldid ,int mPattern, Lang mLang)
        {
            // Starting at the empty string matters. Any case that assigns nothing, such as a
            // hidden placeholder, a negative ID or one of the listed no-text fields, returns "".
            // So does any case that throws before its assignment.
            string ft = "";
            // The try covers the whole switch, so one failing property getter or formatter cannot
            // escape to the caller. A failure leaves ft holding whatever it had before the failing
            // step.
            try
            {
                // Only the default branch uses this variable. It holds the raw value returned by
                // the generic lookup before that value is turned into text.
                object objFieldInfo;
                // Every case label must be a compile-time constant from TaskFieldConstants, and
                // two labels with the same value would not compile. Adding an id therefore means
                // checking it is not already matched here, including in the grouped no-text cases
                // near the end.
                switch (fieldid)
                {
                    // Percent values use the parameterless ToString, so neither the date pattern
                    // nor the language affects them.
                    case TaskFieldConstants.PercentComplete:
                        ft = PercentComplete.ToString();
                        break;
                    case TaskFieldConstants.PercentWorkComplete:
                        ft = PercentWorkComplete.ToString();
                        break;
                    // Active is the first of the fields formatted with the language argument. The
                    // same call shape is used below for the other flag-like and enumeration-like
                    // properties.
                    case TaskFieldConstants.Active:
                        ft = Active.ToString(mLang);
                        break;
                    // Cost-type values, here and for every other cost below, are converted with a
                    // plain ToString and take neither mPattern nor mLang.
                    case TaskFieldConstants.ActualCost:
                        ft = ActualCost.ToString();
                        break ;
                    // Durations are formatted through their own ToString(Lang) overload, so the
                    // language chooses how the amount is written. mPattern plays no part.
                    case TaskFieldConstants.ActualDuration:
                        ft = ActualDuration.ToString(mLang);
                        break;
                    // Date fields take the integer pattern code instead of the language. Actual,
                    // baseline, early, late, constraint and custom dates all follow this shape.
                    case TaskFieldConstants.ActualFinish:
                        ft = ActualFinish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.ActualOvertimeCost:
                        ft = ActualOvertimeCost.ToString();
                        break;
                    // The protected variant of overtime work is formatted exactly like the
                    // unprotected one, with the language argument.
                    case TaskFieldConstants.ActualOvertimeWork:
                        ft = ActualOvertimeWork.ToString(mLang);
                        break;
                    case TaskFieldConstants.ActualOvertimeWorkProtected:
                        ft = ActualOvertimeWorkProtected.ToString(mLang);
                        break;
                    case TaskFieldConstants.ActualStart:
                        ft = ActualStart.ToString(mPattern);
                        break;
                    // Actual work is a work amount and goes through the same language-based
                    // overload as durations.
                    case TaskFieldConstants.ActualWork:
                        ft = ActualWork.ToString(mLang);
                        break;
                    case TaskFieldConstants.ActualWorkProtected:
                        ft = ActualWorkProtected.ToString(mLang);
                        break;
                    // Earned-value amounts such as ACWP, BCWP, BCWS, CV, SV, EAC and VAC use the
                    // parameterless ToString.
                    case TaskFieldConstants.ACWP:
                        ft = ACWP.ToString();
                        break;
                    // Assignment and AssignmentDelay take the language argument. AssignmentUnits
                    // just below is a plain numeric conversion.
                    case TaskFieldConstants.Assignment:
                        ft = Assignment.ToString(mLang);
                        break;
                    case TaskFieldConstants.AssignmentDelay:
                        ft = AssignmentDelay.ToString(mLang);
                        break;
                    case TaskFieldConstants.AssignmentUnits:
                        ft = AssignmentUnits.ToString();
                        break;
                    // The unnumbered baseline and each numbered baseline from 1 to 10 map the same
                    // five fields the same way. Cost uses ToString(), Duration and Work use mLang,
                    // and Start and Finish use mPattern.
                    case TaskFieldConstants.BaselineCost:
                        ft = BaselineCost.ToString();
                        break;
                    case TaskFieldConstants.BaselineDuration:
                        ft = BaselineDuration.ToString(mLang);
                        break;
                    case TaskFieldConstants.BaselineFinish:
                        ft = BaselineFinish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.BaselineStart:
                        ft = BaselineStart.ToString(mPattern);
                        break;
                    case TaskFieldConstants.BaselineWork:
                        ft = BaselineWork.ToString(mLang);
                        break;
                    // Each numbered baseline repeats the unnumbered mapping. A new baseline field
                    // added for one set should get the same argument in all eleven sets, or the
                    // sets will render differently.
                    case TaskFieldConstants.Baseline1Cost:
                        ft = Baseline1Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline1Duration:
                        ft = Baseline1Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline1Finish:
                        ft = Baseline1Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline1Start:
                        ft = Baseline1Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline1Work:
                        ft = Baseline1Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline2Cost:
                        ft = Baseline2Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline2Duration:
                        ft = Baseline2Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline2Finish:
                        ft = Baseline2Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline2Start:
                        ft = Baseline2Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline2Work:
                        ft = Baseline2Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline3Cost:
                        ft = Baseline3Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline3Duration:
                        ft = Baseline3Duration.ToString(mLang);
                        break;
                    // Baseline 3 and 4 list Start before Finish. Case order does not change the
                    // result, because the switch matches on the value alone.
                    case TaskFieldConstants.Baseline3Start:
                        ft = Baseline3Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline3Finish:
                        ft = Baseline3Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline3Work:
                        ft = Baseline3Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline4Cost:
                        ft = Baseline4Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline4Duration:
                        ft = Baseline4Duration.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Baseline4Start:
                        ft = Baseline4Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline4Finish:
                        ft = Baseline4Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline4Work:
                        ft = Baseline4Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline5Cost:
                        ft = Baseline5Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline5Duration:
                        ft = Baseline5Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline5Finish:
                        ft = Baseline5Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline5Start:
                        ft = Baseline5Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline5Work:
                        ft = Baseline5Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline6Cost:
                        ft = Baseline6Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline6Duration:
                        ft = Baseline6Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline6Finish:
                        ft = Baseline6Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline6Start:
                        ft = Baseline6Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline6Work:
                        ft = Baseline6Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline7Cost:
                        ft = Baseline7Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline7Duration:
                        ft = Baseline7Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline7Finish:
                        ft = Baseline7Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline7Start:
                        ft = Baseline7Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline7Work:
                        ft = Baseline7Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline8Cost:
                        ft = Baseline8Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline8Duration:
                        ft = Baseline8Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline8Finish:
                        ft = Baseline8Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline8Start:
                        ft = Baseline8Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline8Work:
                        ft = Baseline8Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline9Cost:
                        ft = Baseline9Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline9Duration:
                        ft = Baseline9Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline9Finish:
                        ft = Baseline9Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline9Start:
                        ft = Baseline9Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline9Work:
                        ft = Baseline9Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline10Cost:
                        ft = Baseline10Cost.ToString();
                        break;
                    case TaskFieldConstants.Baseline10Duration:
                        ft = Baseline10Duration.ToString(mLang);
                        break;
                    case TaskFieldConstants.Baseline10Finish:
                        ft = Baseline10Finish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline10Start:
                        ft = Baseline10Start.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Baseline10Work:
                        ft = Baseline10Work.ToString(mLang);
                        break;
                    // BCWP and BCWS are plain conversions, like the other earned-value figures.
                    case TaskFieldConstants.BCWP:
                        ft = BCWP.ToString();
                        break;
                    case TaskFieldConstants.BCWS:
                        ft = BCWS.ToString();
                        break;
                    // BookingType and Confirmed are enumeration-like or flag-like and use the
                    // language argument.
                    case TaskFieldConstants.BookingType:
                        ft = BookingType.ToString(mLang);
                        break;
                    case TaskFieldConstants.Confirmed:
                        ft = Confirmed.ToString(mLang);
                        break;
                    // The constraint date uses the pattern code, while the constraint type right
                    // after it uses the language argument.
                    case TaskFieldConstants.ConstraintDate:
                        ft = ConstraintDate.ToString(mPattern);
                        break;
                    case TaskFieldConstants.ConstraintType:
                        ft = ConstraintType.ToString(mLang);
                        break;
                    // Contact is returned as stored. If it is null, the check after the switch
                    // turns it into "".
                    case TaskFieldConstants.Contact:
                        ft = Contact;
                        break;
                    // Cost, CostVariance and the custom Cost1 to Cost10 fields are all plain
                    // conversions with no language or pattern.
                    case TaskFieldConstants.Cost:
                        ft = Cost.ToString() ;
                        break;
                    case TaskFieldConstants.CostVariance:
                        ft = CostVariance.ToString();
                        break;
                    case TaskFieldConstants.Cost1:
                        ft = Cost1.ToString() ;
                        break;
                    case TaskFieldConstants.Cost2:
                        ft = Cost2.ToString() ;
                        break;
                    case TaskFieldConstants.Cost3:
                        ft = Cost3.ToString() ;
                        break;
                    case TaskFieldConstants.Cost4:
                        ft = Cost4.ToString() ;
                        break;
                    case TaskFieldConstants.Cost5:
                        ft = Cost5.ToString() ;
                        break;
                    case TaskFieldConstants.Cost6:
                        ft = Cost6.ToString() ;
                        break;
                    case TaskFieldConstants.Cost7:
                        ft = Cost7.ToString() ;
                        break;
                    case TaskFieldConstants.Cost8:
                        ft = Cost8.ToString() ;
                        break;
                    case TaskFieldConstants.Cost9:
                        ft = Cost9.ToString();
                        break;
                    case TaskFieldConstants.Cost10:
                        ft = Cost10.ToString();
                        break;
                    // CPI and the other index values, CPI and SPI, take no formatting arguments.
                    case TaskFieldConstants.CPI:
                        ft = CPI.ToString();
                        break;
                    // The creation date is a date like the others and takes mPattern.
                    case TaskFieldConstants.Created:
                        ft = Created.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Critical:
                        ft = Critical.ToString(mLang) ;
                        break;
                    // CV and CVPercent share the plain conversion. No percent sign or rounding is
                    // added here.
                    case TaskFieldConstants.CV:
                        ft = CV.ToString();
                        break;
                    case TaskFieldConstants.CVPercent:
                        ft = CVPercent.ToString();
                        break;
                    // The custom Date1 to Date10 fields take the pattern code, matching the
                    // built-in date fields.
                    case TaskFieldConstants.Date1:
                        ft = Date1.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Date2:
                        ft = Date2.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date3:
                        ft = Date3.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date4:
                        ft = Date4.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date5:
                        ft = Date5.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date6:
                        ft = Date6.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date7:
                        ft = Date7.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date8:
                        ft = Date8.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date9:
                        ft = Date9.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Date10:
                        ft = Date10.ToString(mPattern) ;
                        break;
                    // Deadline takes the pattern code.
                    case TaskFieldConstants.Deadline:
                        ft = Deadline.ToString(mPattern);
                        break;
                    // Duration is shown only when PlaceholderDuration is absent or its Bool is
                    // true. Otherwise ft stays "". For example, a PlaceholderDuration object whose
                    // Bool is false gives an empty cell even if Duration holds a value.
                    case TaskFieldConstants.Duration:
                        if (PlaceholderDuration == null || PlaceholderDuration.Bool == true)
                        {
                            ft = Duration.ToString(mLang);
                        }
                        break;
                    // The duration variance is formatted with the language argument, like the
                    // custom Duration1 to Duration10 fields that follow.
                    case TaskFieldConstants.DurationVariance:
                        ft = DurationVariance.ToString(mLang);
                        break;
                    case TaskFieldConstants.Duration1:
                        ft = Duration1.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration2:
                        ft = Duration2.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration3:
                        ft = Duration3.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration4:
                        ft = Duration4.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration5:
                        ft = Duration5.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration6:
                        ft = Duration6.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration7:
                        ft = Duration7.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration8:
                        ft = Duration8.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration9:
                        ft = Duration9.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Duration10:
                        ft = Duration10.ToString(mLang);
                        break;
                    // EAC is a plain conversion.
                    case TaskFieldConstants.EAC:
                        ft = EAC.ToString();
                        break;
                    // Early and late start and finish are dates and take mPattern.
                    case TaskFieldConstants.EarlyFinish:
                        ft = EarlyFinish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.EarlyStart:
                        ft = EarlyStart.ToString(mPattern);
                        break;
                    // EarnedValueMethod, EffortDriven, Estimated and ExternalTask are formatted
                    // through their language-aware overloads.
                    case TaskFieldConstants.EarnedValueMethod:
                        ft = EarnedValueMethod.ToString(mLang);
                        break;
                    case TaskFieldConstants.EffortDriven:
                        ft = EffortDriven.ToString(mLang);
                        break;
                    case TaskFieldConstants.Estimated:
                        ft = Estimated.ToString(mLang);
                        break;
                    case TaskFieldConstants.ExternalTask:
                        ft = ExternalTask.ToString(mLang);
                        break;
                    // Finish has the same gate as Duration, using PlaceholderFinish. A non-null
                    // placeholder whose Bool is not true hides the finish date.
                    case TaskFieldConstants.Finish:
                        if (this.PlaceholderFinish == null || this.PlaceholderFinish.Bool == true)
                        {
                            ft = Finish.ToString(mPattern) ;
                        }
                        break;
                    // FinishSlack and FinishVariance are amounts of time, not dates. So they take
                    // mLang even though they carry Finish in their names.
                    case TaskFieldConstants.FinishSlack:
                        ft = FinishSlack.ToString(mLang);
                        break;
                    case TaskFieldConstants.FinishVariance:
                        ft = FinishVariance.ToString(mLang);
                        break;
                    // The custom Finish1 to Finish10 fields are dates and take mPattern.
                    case TaskFieldConstants.Finish1:
                        ft = Finish1.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish2:
                        ft = Finish2.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish3:
                        ft = Finish3.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish4:
                        ft = Finish4.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish5:
                        ft = Finish5.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish6:
                        ft = Finish6.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish7:
                        ft = Finish7.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish8:
                        ft = Finish8.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish9:
                        ft = Finish9.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Finish10:
                        ft = Finish10.ToString(mPattern) ;
                        break;
                    // FixedCost is a plain conversion, while FixedCostAccrual just below is
                    // enumeration-like and uses the language.
                    case TaskFieldConstants.FixedCost:
                        ft = FixedCost.ToString();
                        break;
                    case TaskFieldConstants.FixedCostAccrual:
                        ft = FixedCostAccrual.ToString(mLang);
                        break;
                    // Flag1 to Flag20 all use the language-aware overload, so their text follows
                    // mLang.
                    case TaskFieldConstants.Flag1:
                        ft = Flag1.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag2:
                        ft = Flag2.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag3:
                        ft = Flag3.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag4:
                        ft = Flag4.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag5:
                        ft = Flag5.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag6:
                        ft = Flag6.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag7:
                        ft = Flag7.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag8:
                        ft = Flag8.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag9:
                        ft = Flag9.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.Flag10:
                        ft = Flag10.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag11:
                        ft = Flag11.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag12:
                        ft = Flag12.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag13:
                        ft = Flag13.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag14:
                        ft = Flag14.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag15:
                        ft = Flag15.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag16:
                        ft = Flag16.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag17:
                        ft = Flag17.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag18:
                        ft = Flag18.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag19:
                        ft = Flag19.ToString(mLang);
                        break;
                    case TaskFieldConstants.Flag20:
                        ft = Flag20.ToString(mLang);
                        break;
                    // FreeSlack is a duration-like value and takes mLang.
                    case TaskFieldConstants.FreeSlack:
                        ft = FreeSlack.ToString(mLang);
                        break;
                    case TaskFieldConstants.GroupBySummary:
                        ft = GroupBySummary.ToString(mLang);
                        break;
                    // HideBar, GroupBySummary and similar yes/no style fields use the language
                    // argument.
                    case TaskFieldConstants.HideBar:
                        ft = HideBar.ToString(mLang);
                        break;
                    // The Hyperlink display text is returned as stored, without the HTML wrapping
                    // and encoding used by the three hyperlink cases below.
                    case TaskFieldConstants.Hyperlink:
                        ft = Hyperlink;
                        break;
                    // When an address is present, the result is an HTML anchor rather than plain
                    // text. So whatever displays this value must treat it as markup, or the tags
                    // will show literally.
                    case TaskFieldConstants.HyperlinkAddress:
                        if (HyperlinkAddress != null)
                        {
                            // The address goes through HtmlAttributeEncode for the href and
                            // HtmlEncode for the visible text. For example, a?x=1&y=2 appears as
                            // a?x=1&amp;y=2 in both places, and a double quote cannot close the
                            // attribute early.
                            ft = "<a href = \"" + HttpUtility.HtmlAttributeEncode(HyperlinkAddress) + "\">" + HttpUtility.HtmlEncode(HyperlinkAddress) + "</a>";
                        }
                        else
                        { 
                            // In this branch HyperlinkAddress is null, so ft becomes null. The
                            // null check after the try then turns it into "".
                            ft = HyperlinkAddress; 
                        }
                        break;
                    // HyperlinkHref is wrapped the same way, with the same value used as both the
                    // link target and the visible text.
                    case TaskFieldConstants.HyperlinkHref:
                        if (HyperlinkHref != null)
                        {
                            ft = "<a href = \"" + HttpUtility.HtmlAttributeEncode(HyperlinkHref) + "\">" + HttpUtility.HtmlEncode(HyperlinkHref) + "</a>";
                        }
                        else
                        { 
                            ft = HyperlinkHref; 
                        }
                        break;
                    // Whether HyperlinkHref is null decides the branch here. The anchor links to
                    // HyperlinkHref but shows HyperlinkSubAddress as its text.
                    case TaskFieldConstants.HyperlinkSubAddress:
                        if (HyperlinkHref != null)
                        {
                            ft = "<a href = \"" + HttpUtility.HtmlAttributeEncode(HyperlinkHref) + "\">" + HttpUtility.HtmlEncode(HyperlinkSubAddress) + "</a>";
                        }
                        else
                        {
                            // Without an href, the sub-address is returned as stored, unencoded
                            // and not wrapped in an anchor.
                            ft = HyperlinkSubAddress;
                        }
                        break;
                    // Only a VisibleID of zero or more is shown, and a negative value leaves "".
                    // ID is also the one field that still shows text on an IsNull task.
                    case TaskFieldConstants.ID:
                        if (VisibleID >= 0)
                        {
                            // The value is copied to a local int before conversion, so the text is
                            // the plain integer form.
                            int vidtxt = VisibleID;
                            ft = vidtxt.ToString();
                        }
                        break;
                    // IgnoreResourceCalendar is formatted with the language argument.
                    case TaskFieldConstants.IgnoreResourceCalendar:
                        ft = IgnoreResourceCalendar.ToString(mLang);
                        break;
                    // LateFinish and LateStart are dates and take mPattern.
                    case TaskFieldConstants.LateFinish:
                        ft = LateFinish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.LateStart:
                        ft = LateStart.ToString(mPattern);
                        break;
                    // LevelAssignments and LevelingCanSplit are language-formatted flags.
                    // LevelingDelay is a duration-like amount that also takes mLang.
                    case TaskFieldConstants.LevelAssignments:
                        ft = LevelAssignments.ToString(mLang);
                        break;
                    case TaskFieldConstants.LevelingCanSplit:
                        ft = LevelingCanSplit.ToString(mLang);
                        break;
                    case TaskFieldConstants.LevelingDelay:
                        ft = LevelingDelay.ToString(mLang);
                        break;
                    // LinkedFields and Marked use the language argument.
                    case TaskFieldConstants.LinkedFields:
                        ft = LinkedFields.ToString(mLang);
                        break;
                    case TaskFieldConstants.Marked:
                        ft = Marked.ToString(mLang);
                        break;
                    // Milestone is formatted through its language-aware overload like the other
                    // flags.
                    case TaskFieldConstants.Milestone:
                        ft = Milestone.ToString(mLang);
                        break;
                    // ft is set to the name first, so it already holds the plain name before the
                    // outline check runs. If that check fails, the plain name is what survives.
                    case TaskFieldConstants.Name:
                        ft = Name;
                        // When the project header asks for outline numbers, the number and a space
                        // are prefixed. For example, OutlineNumber "1.2" and Name "Design" give
                        // "1.2 Design". If ParentFile or its header is null, the exception is
                        // swallowed and the plain name is returned.
                        if (ParentFile.ProjectHeader.ShowOutlineNumber)
                            ft = OutlineNumber + " " + ft;
                        break;
                    // Note text is returned exactly as stored. A null note becomes "" after the
                    // switch.
                    case TaskFieldConstants.NotesText:
                        ft = NotesText;
                        break;
                    // Number1 to Number20 use the parameterless ToString with no language or
                    // pattern.
                    case TaskFieldConstants.Number1:
                        ft = Number1.ToString();
                        break;
                    case TaskFieldConstants.Number2:
                        ft = Number2.ToString();
                        break;
                    case TaskFieldConstants.Number3:
                        ft = Number3.ToString();
                        break;
                    case TaskFieldConstants.Number4:
                        ft = Number4.ToString();
                        break;
                    case TaskFieldConstants.Number5:
                        ft = Number5.ToString();
                        break;
                    case TaskFieldConstants.Number6:
                        ft = Number6.ToString();
                        break;
                    case TaskFieldConstants.Number7:
                        ft = Number7.ToString();
                        break;
                    case TaskFieldConstants.Number8:
                        ft = Number8.ToString();
                        break;
                    case TaskFieldConstants.Number9:
                        ft = Number9.ToString();
                        break;
                    case TaskFieldConstants.Number10:
                        ft = Number10.ToString();
                        break;
                    case TaskFieldConstants.Number11:
                        ft = Number11.ToString();
                        break;
                    case TaskFieldConstants.Number12:
                        ft = Number12.ToString();
                        break;
                    case TaskFieldConstants.Number13:
                        ft = Number13.ToString();
                        break;
                    case TaskFieldConstants.Number14:
                        ft = Number14.ToString();
                        break;
                    case TaskFieldConstants.Number15:
                        ft = Number15.ToString();
                        break;
                    case TaskFieldConstants.Number16:
                        ft = Number16.ToString();
                        break;
                    case TaskFieldConstants.Number17:
                        ft = Number17.ToString();
                        break;
                    case TaskFieldConstants.Number18:
                        ft = Number18.ToString();
                        break;
                    case TaskFieldConstants.Number19:
                        ft = Number19.ToString();
                        break;
                    case TaskFieldConstants.Number20:
                        ft = Number20.ToString();
                        break;
                    // objtxt, olevtxt and priotxt are declared directly in their case sections,
                    // which share the switch block's scope. Reusing one of these names in another
                    // case without braces would not compile.
                    case TaskFieldConstants.Objects:
                        int objtxt = Objects;
                        ft = objtxt.ToString();
                        break;
                    // OutlineCode1 to OutlineCode10 are strings and pass through unchanged.
                    case TaskFieldConstants.OutlineCode1:
                        ft = OutlineCode1;
                        break;
                    case TaskFieldConstants.OutlineCode2:
                        ft = OutlineCode2;
                        break;
                    case TaskFieldConstants.OutlineCode3:
                        ft = OutlineCode3;
                        break;
                    case TaskFieldConstants.OutlineCode4:
                        ft = OutlineCode4;
                        break;
                    case TaskFieldConstants.OutlineCode5:
                        ft = OutlineCode5;
                        break;
                    case TaskFieldConstants.OutlineCode6:
                        ft = OutlineCode6;
                        break;
                    case TaskFieldConstants.OutlineCode7:
                        ft = OutlineCode7;
                        break;
                    case TaskFieldConstants.OutlineCode8:
                        ft = OutlineCode8;
                        break;
                    case TaskFieldConstants.OutlineCode9:
                        ft = OutlineCode9;
                        break;
                    case TaskFieldConstants.OutlineCode10:
                        ft = OutlineCode10;
                        break;
                    // OutlineLevel goes through an int local like Objects and Priority, giving the
                    // plain integer text.
                    case TaskFieldConstants.OutlineLevel:
                        int olevtxt = OutlineLevel;
                        ft = olevtxt.ToString();
                        break;
                    // OutlineNumber is returned as stored. It is the same value that can be
                    // prefixed to Name above.
                    case TaskFieldConstants.OutlineNumber:
                        ft = OutlineNumber;
                        break;
                    // Overallocated uses the language argument. The overtime cost below is a plain
                    // conversion and overtime work is language-formatted.
                    case TaskFieldConstants.Overallocated:
                        ft = Overallocated.ToString(mLang);
                        break;
                    case TaskFieldConstants.OvertimeCost:
                        ft = OvertimeCost.ToString();
                        break;
                    case TaskFieldConstants.OvertimeWork:
                        ft = OvertimeWork.ToString(mLang);
                        break;
                    // PhysicalPercentComplete takes no formatting arguments, like the other
                    // percent fields.
                    case TaskFieldConstants.PhysicalPercentComplete:
                        ft = PhysicalPercentComplete.ToString();
                        break;
                    // Predecessors and Successors are rendered as a relation list keyed by
                    // RelationTypeEnum.ID. The UniqueID and WBS variants further down pass
                    // UNIQUEID and WBS instead, and all three pass mLang.
                    case TaskFieldConstants.Predecessors:
                        ft = Predecessors.ToString(RelationTypeEnum.ID, mLang);
                        break;
                    // Preleveled dates take mPattern.
                    case TaskFieldConstants.PreleveledFinish:
                        ft = PreleveledFinish.ToString(mPattern);
                        break;
                    case TaskFieldConstants.PreleveledStart:
                        ft = PreleveledStart.ToString(mPattern);
                        break;
                    // Priority is copied to an int local before conversion.
                    case TaskFieldConstants.Priority:
                        int priotxt = Priority;
                        ft = priotxt.ToString();
                        break;
                    // Project is a string and passes through.
                    case TaskFieldConstants.Project:
                        ft = Project;
                        break;
                    // Recurring and RegularWork are formatted with the language argument.
                    case TaskFieldConstants.Recurring:
                        ft = Recurring.ToString(mLang);
                        break;
                    case TaskFieldConstants.RegularWork:
                        ft = RegularWork.ToString(mLang);
                        break;
                    // The remaining cost fields are plain conversions, while the remaining
                    // duration and work fields use mLang.
                    case TaskFieldConstants.RemainingCost:
                        ft = RemainingCost.ToString()  ;
                        break;
                    case TaskFieldConstants.RemainingDuration:
                        ft = RemainingDuration.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.RemainingOvertimeCost:
                        ft = RemainingOvertimeCost.ToString()  ;
                        break;
                    case TaskFieldConstants.RemainingOvertimeWork:
                        ft = RemainingOvertimeWork.ToString(mLang) ;
                        break;
                    case TaskFieldConstants.RemainingWork:
                        ft = RemainingWork.ToString(mLang)  ;
                        break;
                    // The resource group, initials, names and phonetics values call ToString
                    // directly. If one of them returns null, that call throws, the empty catch
                    // swallows it, and the result is "".
                    case TaskFieldConstants.ResourceGroup:
                        ft = ResourceGroup.ToString();
                        break;
                    case TaskFieldConstants.ResourceInitials:
                        ft = ResourceInitials.ToString();
                        break;
                    case TaskFieldConstants.ResourceNames:
                        ft = ResourceNames.ToString();
                        break;
                    case TaskFieldConstants.ResourcePhonetics:
                        ft = ResourcePhonetics.ToString();
                        break;
                    // ResponsePending uses the language argument.
                    case TaskFieldConstants.ResponsePending:
                        ft = ResponsePending.ToString(mLang);
                        break;
                    // Resume is a date and takes mPattern. Rollup, just below, takes mLang.
                    case TaskFieldConstants.Resume:
                        ft = Resume.ToString(mPattern);
                        break;
                    case TaskFieldConstants.Rollup:
                        ft = Rollup.ToString(mLang);
                        break;
                    // SPI is a plain conversion.
                    case TaskFieldConstants.SPI:
                        ft = SPI.ToString();
                        break;
                    // Start follows the same placeholder rule as Duration and Finish, using
                    // PlaceholderStart.
                    case TaskFieldConstants.Start:
                        if (this.PlaceholderStart == null || this.PlaceholderStart.Bool == true)
                        {
                            ft = Start.ToString(mPattern);
                        }
                        break;
                    // StartSlack and StartVariance are durations, so they take mLang rather than
                    // the date pattern.
                    case TaskFieldConstants.StartSlack:
                        ft = StartSlack.ToString(mLang);
                        break;
                    case TaskFieldConstants.StartVariance:
                        ft = StartVariance.ToString(mLang);
                        break;
                    // The custom Start1 to Start10 fields are dates and take mPattern.
                    case TaskFieldConstants.Start1:
                        ft = Start1.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start2:
                        ft = Start2.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start3:
                        ft = Start3.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start4:
                        ft = Start4.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start5:
                        ft = Start5.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start6:
                        ft = Start6.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start7:
                        ft = Start7.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start8:
                        ft = Start8.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start9:
                        ft = Start9.ToString(mPattern) ;
                        break;
                    case TaskFieldConstants.Start10:
                        ft = Start10.ToString(mPattern) ;
                        break;
                    // Status is formatted with the fixed argument false. Neither mLang nor
                    // mPattern affects it.
                    case TaskFieldConstants.Status:
                        ft = Status.ToString(false);
                        break;
                    // Stop is a date and takes mPattern.
                    case TaskFieldConstants.Stop:
                        ft = Stop.ToString(mPattern);
                        break;
                    // The subproject file is shown only when IsSubproject is true. Otherwise the
                    // result is "" regardless of what SubprojectFile holds.
                    case TaskFieldConstants.Subproject:
                        ft = (IsSubproject ? SubprojectFile : "");
                        break;
                    // SubprojectReadonly uses the language argument.
                    case TaskFieldConstants.SubprojectReadonly:
                        ft = SubprojectReadonly.ToString(mLang);
                        break;
                    // Successors use the ID-keyed relation format, matching Predecessors.
                    case TaskFieldConstants.Successors:
                        ft = Successors.ToString(RelationTypeEnum.ID, mLang);
                        break;
                    // Summary is language-formatted.
                    case TaskFieldConstants.Summary:
                        ft = Summary.ToString(mLang);
                        break;
                    // SV and SVPercent are plain conversions.
                    case TaskFieldConstants.SV:
                        ft = SV.ToString();
                        break;
                    case TaskFieldConstants.SVPercent:
                        ft = SVPercent.ToString();
                        break;
                    // A missing calendar gives the literal "None". That text is not passed through
                    // mLang, so it is the same in every language. A calendar whose Name is null
                    // ends up as "".
                    case TaskFieldConstants.TaskCalendar:
                        ft = TaskCalendar == null? "None" : TaskCalendar.Name;
                        break;
                    // TaskMode and TeamStatusPending are formatted with the language argument.
                    case TaskFieldConstants.TaskMode:
                        ft = TaskMode.ToString(mLang);
                        break;
                    case TaskFieldConstants.TeamStatusPending:
                        ft = TeamStatusPending.ToString(mLang);
                        break;
                    // Text1 to Text30 are returned as stored, with null turned into "" after the
                    // switch.
                    case TaskFieldConstants.Text1:
                        ft = Text1;
                        break;
                    case TaskFieldConstants.Text2:
                        ft = Text2;
                        break;
                    case TaskFieldConstants.Text3:
                        ft = Text3;
                        break;
                    case TaskFieldConstants.Text4:
                        ft = Text4;
                        break;
                    case TaskFieldConstants.Text5:
                        ft = Text5;
                        break;
                    case TaskFieldConstants.Text6:
                        ft = Text6;
                        break;
                    case TaskFieldConstants.Text7:
                        ft = Text7;
                        break;
                    case TaskFieldConstants.Text8:
                        ft = Text8;
                        break;
                    case TaskFieldConstants.Text9:
                        ft = Text9;
                        break;
                    case TaskFieldConstants.Text10:
                        ft = Text10;
                        break;
                    case TaskFieldConstants.Text11:
                        ft = Text11;
                        break;
                    case TaskFieldConstants.Text12:
                        ft = Text12;
                        break;
                    case TaskFieldConstants.Text13:
                        ft = Text13;
                        break;
                    case TaskFieldConstants.Text14:
                        ft = Text14;
                        break;
                    case TaskFieldConstants.Text15:
                        ft = Text15;
                        break;
                    case TaskFieldConstants.Text16:
                        ft = Text16;
                        break;
                    case TaskFieldConstants.Text17:
                        ft = Text17;
                        break;
                    case TaskFieldConstants.Text18:
                        ft = Text18;
                        break;
                    case TaskFieldConstants.Text19:
                        ft = Text19;
                        break;
                    case TaskFieldConstants.Text20:
                        ft = Text20;
                        break;
                    case TaskFieldConstants.Text21:
                        ft = Text21;
                        break;
                    case TaskFieldConstants.Text22:
                        ft = Text22;
                        break;
                    case TaskFieldConstants.Text23:
                        ft = Text23;
                        break;
                    case TaskFieldConstants.Text24:
                        ft = Text24;
                        break;
                    case TaskFieldConstants.Text25:
                        ft = Text25;
                        break;
                    case TaskFieldConstants.Text26:
                        ft = Text26;
                        break;
                    case TaskFieldConstants.Text27:
                        ft = Text27;
                        break;
                    case TaskFieldConstants.Text28:
                        ft = Text28;
                        break;
                    case TaskFieldConstants.Text29:
                        ft = Text29;
                        break;
                    case TaskFieldConstants.Text30:
                        ft = Text30;
                        break;
                    // TotalSlack is a duration-like value and takes mLang.
                    case TaskFieldConstants.TotalSlack:
                        ft =TotalSlack.ToString(mLang);
                        break;
                    // Type is enumeration-like and uses the language argument.
                    case TaskFieldConstants.Type:
                        ft = Type.ToString(mLang);
                        break;
                    // UniqueID is shown only when it is zero or more. A negative UniqueID gives
                    // "", and unlike ID it is also blanked on an IsNull task.
                    case TaskFieldConstants.UniqueID:
                        if (UniqueID >= 0)
                        {
                            ft = UniqueID.ToString();
                        }
                        break;
                    // This predecessor list is keyed by unique id rather than by visible ID.
                    case TaskFieldConstants.UniqueIDPredecessors:
                        ft = UniqueIDPredecessors.ToString(RelationTypeEnum.UNIQUEID, mLang);
                        break;
                    // The successor list keyed by unique id mirrors the predecessor case above.
                    case TaskFieldConstants.UniqueIDSuccessors:
                        ft = UniqueIDSuccessors.ToString(RelationTypeEnum.UNIQUEID, mLang);
                        break;
                    // UpdateNeeded uses the language argument.
                    case TaskFieldConstants.UpdateNeeded:
                        ft = UpdateNeeded.ToString(mLang);
                        break;
                    // VAC is a plain conversion.
                    case TaskFieldConstants.VAC:
                        ft = VAC.ToString();
                        break;
                    // WBS is a string and passes through.
                    case TaskFieldConstants.WBS:
                        ft = WBS;
                        break;
                    // The WBS-keyed predecessor and successor lists pass RelationTypeEnum.WBS with
                    // the language.
                    case TaskFieldConstants.WBSPredecessors:
                        ft = WBSPredecessors.ToString(RelationTypeEnum.WBS, mLang);
                        break;
                    case TaskFieldConstants.WBSSuccessors:
                        ft = WBSSuccessors.ToString(RelationTypeEnum.WBS, mLang);
                        break;
                    // Work and WorkVariance are formatted with the language argument.
                    case TaskFieldConstants.Work:
                        ft = Work.ToString(mLang);
                        break;
                    case TaskFieldConstants.WorkVariance:
                        ft = WorkVariance.ToString(mLang);
                        break;
                    // These ids are matched on purpose and produce "". Without this group they
                    // would reach the default branch and its generic lookup.
                    case TaskFieldConstants.Indicators:
                    case TaskFieldConstants.WorkContour:
                    case TaskFieldConstants.CostRateTable:
                    case TaskFieldConstants.ResourceType:
                    case TaskFieldConstants.TCPI:
                    case TaskFieldConstants.StatusIndicator:
                    case TaskFieldConstants.Index:
                        break;
                    // Any id not matched above is handled generically, so new ids can produce text
                    // without adding a case.
                    default:
                        // The id and this task go to MPPFields.GetTaskPropertyValue. Whatever
                        // object comes back is converted with its own ToString, so mPattern and
                        // mLang do not apply here.
                        objFieldInfo = MPPFields.GetTaskPropertyValue(fieldid, this);
                        if (objFieldInfo != null)
                        {
                            // A null lookup result skips this assignment and leaves ft at "".
                            ft = objFieldInfo.ToString();
                        }
                        break;
                }
            }
            catch { }
            // Several cases copy string properties directly, and those may be null. This check
            // keeps the method's never-null result.
            if (ft == null)
            {
                ft = "";
            }
            // For a task whose IsNull is set, every field except ID is blanked after formatting.
            // For example, an IsNull task with VisibleID 3 returns "3" for ID and "" for Name,
            // even if Name holds text.
            if (fieldid != TaskFieldConstants.ID && IsNull)
            {
                ft = "";
            }
            // The returned text may be plain text or, for the three hyperlink cases, an HTML
            // anchor.
            return ft;
        }
    }
}
