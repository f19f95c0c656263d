/*
 * Loads one project from the database tables read through the *_READVIEW views into an MPPFile, in
 * fixed stages: project options, base calendars, resource calendars, resources, tasks with their
 * custom fields, links, assignments and timephased work, then subproject marking and a final task
 * pass. Two ODBC connections share the work: the first runs the top-level query of each stage and
 * keeps its reader open while the second runs the detail queries issued for each outer row. Maps
 * built by earlier stages feed later ones: calendar UIDs and resource-to-calendar links feed
 * resources, the sorted task lookup lists feed links and assignments, and the assignment-by-id map
 * feeds the timephased pass. Progress is reported from 1 to 75, and once the main try block is
 * entered a finally block closes both connections, completes the two access registrations and runs
 * reprocessTaskData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Xml.XPath;

namespace Velvario.ZENBETRO.Mpp
{
    public partial class MPPCentral
	{
		/// <summary>
		/// Fills file from the project at index _ProjectID in this.Projects; _ProjectID is used
		/// only for that lookup, and the project's Name is passed only to the access bookkeeping
		/// calls. Both connections are opened and their session ids read before the try block, so
		/// an exception at that point leaves the method before the finally cleanup is reached.
		/// </summary>
		private void Process2003(MPPFile file, int _ProjectID)
		{
			SortedList assList = new SortedList();


			#region "Variáveis"

			MPPCentral.Project project;

			// Session ids of the two connections as returned by SELECT @@SPID. The same two values
			// are passed to GetProjectsAccess at the start and to GetProjectsAccessCompleted in
			// the finally block, so each registration is closed with the id it was opened with.
			int pid_Reader = 0;
			int pid_Reader_Closed = 0;

			// Maps a resource UID to the MPXCalendar built for it in the resource-calendar stage.
			// It stops a second calendar being built for the same resource and lets the resource
			// stage attach that calendar; resources absent from it fall back to the project
			// calendar.
			SortedList res_uids_for_cals = new SortedList();

			// m_cnn, m_cmd and m_dr serve the top-level query of each stage; the _new trio serves
			// the nested queries issued for each outer row, so the outer reader can stay open on
			// its own connection while the detail query runs on the other.
			OdbcConnection m_cnn = null;
			OdbcCommand m_cmd = null;
			OdbcDataReader m_dr = null;
			OdbcConnection m_cnn_new = null;
			OdbcCommand m_cmd_new = null;
			OdbcDataReader m_dr_new = null;
			String m_sSQL;


			// mpxc is reused across stages: it holds the calendar being built in the calendar
			// stages, then the calendar chosen for each resource, then the calendar chosen for
			// each assignment.
			MPXCalendar mpxc = null;
			// Calendar UID to parent UID for every calendar built so far, shared by the base and
			// resource stages, so a UID loaded as a base calendar is never loaded again as a
			// resource calendar.
			SortedList cals_found = new SortedList();
			Object o_CAL_UID = null;
			Object o_CAL_BASE_UID = null;
			Object o_RES_UID = null;

			// Converted values of the calendar row being examined; they are overwritten on every
			// row of both calendar stages.
			int calendarParentId = 0;
			int calendar_UID = 0;
			int RES_UID = 0;

			MPXCalendarHours mpxHours;
			MPXCalendarException mpxException;
			Resource mpxResource = null;
			SubprojectInfo subprojectInfo;
			TPD data;

			object resId = null;
			object resUId = null;
			Task mpxTask = null;

			#endregion

			file.RaiseLoadProgressChanged(1);
			// The explicit cast requires the entry at _ProjectID to be a MPPCentral.Project; its
			// Name is needed in the finally block, so it is fetched before any database work.
			project = (MPPCentral.Project)this.Projects[_ProjectID];
			// Stores the connection string in the mConnectionString field; both connections below
			// are opened with it.
			mConnectionString = GetDBConnectionString();

			#region "Conexões"

			// First connection: it answers the session id query here and later runs the top-level
			// query of every stage.
			m_cnn = new OdbcConnection(mConnectionString);
			m_cnn.Open();

			m_sSQL = "SELECT @@SPID";
			m_cmd = new OdbcCommand(m_sSQL, m_cnn);
			m_cmd.CommandType = CommandType.Text;
            // @@SPID exists on SQL Server only; on another database the session id stays 0.
            try
            {
            m_dr = m_cmd.ExecuteReader();

            pid_Reader = 0;
            if (m_dr.HasRows)
            {
                if (m_dr.Read())
                {
                    pid_Reader = m_dr.GetInt32(0);
                }

            }
            m_dr.Close();
            }
            catch (OdbcException)
            {
            }
            // Registers the first session with a 14-character local timestamp in yyyyMMddHHmmss
            // form and the project name; the matching GetProjectsAccessCompleted call sits in the
            // finally block.
            GetProjectsAccess(0, pid_Reader, DateTime.Now.ToString("yyyyMMddHHmmss"), project.Name);

            // Second connection, opened the same way; it carries the per-row detail queries for
            // calendar data and for the text, number, date, duration, flag and outline code fields
            // while m_cnn's reader is mid-iteration.
            m_cnn_new = new OdbcConnection(mConnectionString);
			m_cnn_new.Open();

			m_sSQL = "SELECT @@SPID";
			m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
			m_cmd_new.CommandType = CommandType.Text;
            // @@SPID exists on SQL Server only; on another database the session id stays 0.
            try
            {
            // The reader comes from m_cmd_new but is held in m_dr; it is closed before the stage
            // queries reuse that variable.
            m_dr = m_cmd_new.ExecuteReader();

            pid_Reader_Closed = 0;
            if (m_dr.HasRows)
            {
                if (m_dr.Read())
                {
                    pid_Reader_Closed = m_dr.GetInt32(0);
                }

            }
            m_dr.Close();
            }
            catch (OdbcException)
            {
            }

			// Same registration for the second session id; when its @@SPID query failed, 0 is
			// registered for it.
			GetProjectsAccess(0, pid_Reader_Closed, DateTime.Now.ToString("yyyyMMddHHmmss"), project.Name);

			#endregion

			// From here any exception is rewrapped by the catch at the end, and the finally block
			// runs whether the stages finish, throw or return early.
			try
			{

				file.RaiseLoadProgressChanged(5);

				#region "Opções"

				// Options start from an empty byte buffer; only the two schedule unit settings are
				// filled from the database further down.
				file.Options = new Options(new byte[0]);

				// Only the first row of the project view is read; any further rows are ignored.
				m_sSQL = "SELECT * FROM MSP_PROJECTS_PROJ_READVIEW";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();

				// With no row, the header, date, default and currency settings keep whatever
				// values file already had, and UpdateCurrencyFormat is not called.
				if (m_dr.Read())
				{

					#region "Leitura cabeçalho"

					file.ProjectHeader.ProjectTab = GetText(m_dr, "PROJ_PROP_TITLE");
					file.ProjectHeader.Calendar = GetText(m_dr, "PROJ_INFO_CAL_NAME");
					file.ProjectHeader.DateCreated = GetDateTime(m_dr, "PROJ_CREATION_DATE");
					file.ProjectHeader.DateLastUpdated = GetDateTime(m_dr, "PROJ_LAST_SAVED");
					file.ProjectHeader.DateStatus = GetDateTime(m_dr, "PROJ_INFO_STATUS_DATE");
					file.ProjectHeader.WeekStartDay = GetInt32(m_dr, "PROJ_OPT_WEEK_START_DAY");
					file.ProjectHeader.FiscalYear = GetInt32(m_dr, "PROJ_OPT_FY_START_MONTH");

					DateTimeSettings datetimeSettings = file.DateTimeSettings;
					datetimeSettings.setDefaultStartTime = GetDateTime(m_dr, "PROJ_OPT_DEF_START_TIME");
					datetimeSettings.setDefaultEndTime = GetDateTime(m_dr, "PROJ_OPT_DEF_FINISH_TIME");

					DefaultSettings defaultSettings = file.DefaultSettings;
					defaultSettings.setDefaultDurationUnits = MPPUtility.getDurationUnits(GetInt32(m_dr, "PROJ_OPT_DUR_ENTRY_FMT"));
					// Stored minutes become hours through float division, so fractional days
					// survive: 480 gives 8.0 and 450 gives 7.5, where integer division would give
					// 7.
					defaultSettings.setDefaultHoursInDay = GetInt32(m_dr, "PROJ_OPT_MINUTES_PER_DAY") / (float)60;



					// Same conversion per week: 2400 minutes gives 40 hours.
					defaultSettings.setDefaultHoursInWeek = GetInt32(m_dr, "PROJ_OPT_MINUTES_PER_WEEK") / (float)60;
					// Both default rates come from decimal columns converted to double and are
					// built with the same second argument of 1.
					defaultSettings.setDefaultOvertimeRate = new MPXRate((double)GetDecimal(m_dr, "PROJ_OPT_DEF_OVT_RATE"), 1);
					defaultSettings.setDefaultStandardRate = new MPXRate((double)GetDecimal(m_dr, "PROJ_OPT_DEF_STD_RATE"), 1);

					defaultSettings.setDefaultWorkUnits = GetInt32(m_dr, "PROJ_OPT_WORK_ENTRY_FMT");
					defaultSettings.setSplitInProgressTasks = GetBool(m_dr, "PROJ_OPT_SPLIT_IN_PROGRESS");
					defaultSettings.setUpdatingTaskStatusUpdatesResourceStatus = GetBool(m_dr, "PROJ_OPT_TASK_UPDATES_RES");

					CurrencySettings currencySettings = file.CurrencySettings;
					currencySettings.CurrencyDigits = GetInt32(m_dr, "PROJ_OPT_CURRENCY_DIGITS");
					currencySettings.CurrencySymbol = GetText(m_dr, "PROJ_OPT_CURRENCY_SYMBOL");
					currencySettings.SymbolPosition = GetInt32(m_dr, "PROJ_OPT_CURRENCY_POSITION");

					// Called only after all three currency settings are assigned, so the format it
					// rebuilds sees the digits, symbol and position from this row.
					file.UpdateCurrencyFormat();

					// The same two format columns already used for the default settings are
					// converted again for the schedule options, so both places hold the same
					// units.
					file.Options.Schedule.DurationTypeUnits = MPPUtility.getDurationUnits(GetInt32(m_dr, "PROJ_OPT_DUR_ENTRY_FMT"));
					file.Options.Schedule.WorkTypeUnits = MPPUtility.getDurationUnits(GetInt32(m_dr, "PROJ_OPT_WORK_ENTRY_FMT"));
					// Closing and nulling the reader here lets the guarded close below run in both
					// the row and the no-row case without closing twice.
					m_dr.Close(); m_dr = null;

					#endregion

				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }

				#endregion

				file.RaiseLoadProgressChanged(10);

				#region "Calendários Base"



				// Base calendars: a row qualifies when CAL_BASE_UID is non-null, CAL_UID is
				// non-negative and the base UID is negative; rows with a non-negative base UID are
				// left for the resource-calendar stage.
				m_sSQL = "SELECT * FROM MSP_CALENDARS_PROJ_READVIEW";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();

				while(m_dr.Read())
				{
					o_CAL_UID = m_dr["CAL_UID"];
					o_CAL_BASE_UID = m_dr["CAL_BASE_UID"];
					o_RES_UID = m_dr["RES_UID"];

					// The (int) unboxing cast requires CAL_UID to arrive as a non-null Int32;
					// anything else throws and ends the whole load through the outer catch.
					if(!((m_dr["CAL_BASE_UID"] == DBNull.Value)) && (int)o_CAL_UID >= 0)
					{
						calendarParentId = Convert.ToInt32(o_CAL_BASE_UID);
						if(calendarParentId < 0)
						{
							calendar_UID = Convert.ToInt32(o_CAL_UID);
							if(calendar_UID >= 0)
							{
								// A calendar UID seen twice in the view is built once; the first
								// row read wins.
								if(!cals_found.ContainsKey(calendar_UID))
								{
									mpxc = file.addBaseCalendar();
									mpxc.UniqueID = calendar_UID;
									mpxc.Name = GetText(m_dr, "CAL_NAME");

									// Weekly pattern rows are those with CD_DAY_OR_EXCEPTION above
									// zero, ordered by that day number; the query runs on the
									// second connection because m_dr still has the calendar list
									// open on the first.
									m_sSQL = "SELECT * FROM MSP_CALENDAR_DATA_PROJ_READVIEW WHERE (CAL_UID = " + mpxc.UniqueID + " AND CD_DAY_OR_EXCEPTION > 0) ORDER BY CD_DAY_OR_EXCEPTION";
									m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
									m_dr_new = m_cmd_new.ExecuteReader();

									while(m_dr_new.Read())
									{
										int res_day = GetInt32(m_dr_new, "CD_DAY_OR_EXCEPTION");
										bool res_working = GetInt32(m_dr_new, "CD_WORKING") == 1;
										// A non-working day still gets an hours entry, only
										// without intervals, so each day row in the data adds
										// exactly one hours entry whatever its working flag.
										if(res_working == false)
										{
											mpxc.SetWorkingDay(res_day, false);
											mpxHours = mpxc.addCalendarHours(res_day);
										}
										else
										{
											mpxc.SetWorkingDay(res_day, true);
											mpxHours = mpxc.addCalendarHours(res_day);

											DateTime time_from = GetDateTime(m_dr_new, "CD_FROM_TIME1");
											DateTime time_to = GetDateTime(m_dr_new, "CD_TO_TIME1");
											// Up to three working intervals per day: the second is
											// read only when CD_FROM_TIME2 is non-null, and the
											// third only when the second exists and CD_FROM_TIME3
											// is non-null. Only the FROM columns are tested; the
											// matching TO column is read as it comes.
											mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_1);

											if(!((m_dr_new["CD_FROM_TIME2"] == DBNull.Value)))
											{
												time_from = GetDateTime(m_dr_new, "CD_FROM_TIME2");
												time_to = GetDateTime(m_dr_new, "CD_TO_TIME2");
                                                mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_2);

												if(!((m_dr_new["CD_FROM_TIME3"] == DBNull.Value)))
												{
													time_from = GetDateTime(m_dr_new, "CD_FROM_TIME3");
													time_to = GetDateTime(m_dr_new, "CD_TO_TIME3");
													mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_3);
												}
											}

										}
									}
									// The day reader and command are released before m_cmd_new is
									// reused for the exception query on the same connection.
									if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
									if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }

									//      Calendar Exceptions
									m_sSQL = "SELECT * FROM MSP_CALENDAR_DATA_PROJ_READVIEW WHERE (CAL_UID = " + mpxc.UniqueID + " AND CD_DAY_OR_EXCEPTION = 0) ORDER BY CD_UID";
									// Exception rows are those with CD_DAY_OR_EXCEPTION equal to
									// zero, read in CD_UID order, each becoming one calendar
									// exception.
									m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
									m_dr_new = m_cmd_new.ExecuteReader();

									while(m_dr_new.Read())
									{
										mpxException = mpxc.addCalendarException();

										mpxException.FromDate = GetDateTime(m_dr_new, "CD_FROM_DATE");
										mpxException.ToDate = GetDateTime(m_dr_new, "CD_TO_DATE");

										// A one-point exception, where from and to have equal
										// ticks, is widened to the whole day: a from and to both
										// at 00:00 of a day end up with the to at 23:59:59.999 of
										// that same day. A to that differs from the from by even
										// one tick is kept as read.
										if(mpxException.FromDate.Ticks == mpxException.ToDate.Ticks)
										{
											mpxException.ToDate = mpxException.ToDate.AddDays(1);
											mpxException.ToDate = mpxException.ToDate.AddMilliseconds(-1);
										}

										// Working exceptions take up to three intervals with the
										// same nesting rule as the weekly hours; non-working
										// exceptions keep no intervals.
										bool res_working = GetInt32(m_dr_new, "CD_WORKING") == 1;
										if(res_working == false)
										{
											mpxException.IsWorking = false;
										}
										else
										{
											mpxException.IsWorking = true;
											DateTime time_from = GetDateTime(m_dr_new, "CD_FROM_TIME1");
											DateTime time_to = GetDateTime(m_dr_new, "CD_TO_TIME1");
											mpxException.SetInterval(time_from, time_to, IntervalType.Interval_1);

											if(!((m_dr_new["CD_FROM_TIME2"] == DBNull.Value)))
											{
												time_from = GetDateTime(m_dr_new, "CD_FROM_TIME2");
												time_to = GetDateTime(m_dr_new, "CD_TO_TIME2");
                                                mpxException.SetInterval(time_from, time_to, IntervalType.Interval_2);

												if(!((m_dr_new["CD_FROM_TIME3"] == DBNull.Value)))
												{
													time_from = GetDateTime(m_dr_new, "CD_FROM_TIME3");
													time_to = GetDateTime(m_dr_new, "CD_TO_TIME3");
													mpxException.SetInterval(time_from, time_to, IntervalType.Interval_3);
												}
											}

										}

									}

									if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
									if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }

									// The UID goes into cals_found with its parent id so neither
									// calendar stage builds it again, and the finished calendar
									// joins file.Calendars.
									cals_found.Add(calendar_UID, calendarParentId);

									file.Calendars.Add(mpxc);


								}
							}
						}
					}


				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }

				#endregion

				#region "Calendários de Recursos"

				// Resource calendars come from the resource variant of the same views; here the
				// base UID must be non-negative, and it names the base calendar the new calendar
				// derives from.
				m_sSQL = "SELECT * FROM MSP_CALENDARS_RES_READVIEW";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();

				while(m_dr.Read())
				{
					o_CAL_UID = m_dr["CAL_UID"];
					o_CAL_BASE_UID = m_dr["CAL_BASE_UID"];
					o_RES_UID = m_dr["RES_UID"];

					if(!((m_dr["CAL_BASE_UID"] == DBNull.Value)) && (int)o_CAL_UID >= 0)
					{
						calendarParentId = Convert.ToInt32(o_CAL_BASE_UID);
						if(calendarParentId >= 0)
						{
						calendar_UID = Convert.ToInt32(o_CAL_UID);
						RES_UID = Convert.ToInt32(o_RES_UID);
						// A row is built only when its CAL_UID is non-negative and unseen in
						// either stage, its RES_UID is positive, and that resource has no calendar
						// yet; a second calendar row for the same resource is skipped, so the
						// first row read wins.
						if(calendar_UID >= 0 && !cals_found.ContainsKey(calendar_UID) && RES_UID > 0 && !(res_uids_for_cals.Contains(RES_UID)))
						{
							// addResourceCalendar receives the base UID read from the row, linking
							// the new calendar to the base calendar built in the previous stage.
							mpxc = file.addResourceCalendar(calendarParentId);
							mpxc.UniqueID = calendar_UID;
							// The name is a placeholder holding the resource UID as text, for
							// example "17"; the resource stage renames the calendar to the
							// resource's name once that resource is loaded.
							mpxc.Name = RES_UID.ToString();

							// Same two-query pattern as for base calendars, weekly days first and
							// exceptions second, but against the resource calendar data view.
							m_sSQL = "SELECT * FROM MSP_CALENDAR_DATA_RES_READVIEW WHERE (CAL_UID = " + mpxc.UniqueID + " AND CD_DAY_OR_EXCEPTION > 0) ORDER BY CD_DAY_OR_EXCEPTION";
							m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
							m_dr_new = m_cmd_new.ExecuteReader();

							while(m_dr_new.Read())
							{
								int res_day = GetInt32(m_dr_new, "CD_DAY_OR_EXCEPTION");
								bool res_working = GetInt32(m_dr_new, "CD_WORKING") == 1;
								if(res_working == false)
								{
									mpxc.SetWorkingDay(res_day, false);
									mpxHours = mpxc.addCalendarHours(res_day);

								}
								else
								{
									mpxc.SetWorkingDay(res_day, true);
									mpxHours = mpxc.addCalendarHours(res_day);

									DateTime time_from = GetDateTime(m_dr_new, "CD_FROM_TIME1");
									DateTime time_to = GetDateTime(m_dr_new, "CD_TO_TIME1");
									mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_1);

									if(!((m_dr_new["CD_FROM_TIME2"] == DBNull.Value)))
									{
										time_from = GetDateTime(m_dr_new, "CD_FROM_TIME2");
										time_to = GetDateTime(m_dr_new, "CD_TO_TIME2");
                                        mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_2);

										if(!((m_dr_new["CD_FROM_TIME3"] == DBNull.Value)))
										{
											time_from = GetDateTime(m_dr_new, "CD_FROM_TIME3");
											time_to = GetDateTime(m_dr_new, "CD_TO_TIME3");
											mpxHours.SetInterval(time_from, time_to, IntervalType.Interval_3);
										}
									}
								}
							}
							if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
							if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }

							//      Calendar Exceptions
							m_sSQL = "SELECT * FROM MSP_CALENDAR_DATA_RES_READVIEW WHERE (CAL_UID = " + mpxc.UniqueID + " AND CD_DAY_OR_EXCEPTION = 0) ORDER BY CD_UID";
							m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
							m_dr_new = m_cmd_new.ExecuteReader();

							while(m_dr_new.Read())
							{
								mpxException = mpxc.addCalendarException();

								mpxException.FromDate = GetDateTime(m_dr_new, "CD_FROM_DATE");
								mpxException.ToDate = GetDateTime(m_dr_new, "CD_TO_DATE");

								// Same whole-day widening as for base calendar exceptions when
								// from and to are equal.
								if(mpxException.FromDate.Ticks == mpxException.ToDate.Ticks)
								{
									mpxException.ToDate = mpxException.ToDate.AddDays(1);
									mpxException.ToDate = mpxException.ToDate.AddMilliseconds(-1);
								}

								bool res_working = GetInt32(m_dr_new, "CD_WORKING") == 1;
								if(res_working == false)
								{
									mpxException.IsWorking = false;
								}
								else
								{
									mpxException.IsWorking = true;
									DateTime time_from = GetDateTime(m_dr_new, "CD_FROM_TIME1");
									DateTime time_to = GetDateTime(m_dr_new, "CD_TO_TIME1");
									mpxException.SetInterval(time_from, time_to, IntervalType.Interval_1);

									if(!((m_dr_new["CD_FROM_TIME2"] == DBNull.Value)))
									{
										time_from = GetDateTime(m_dr_new, "CD_FROM_TIME2");
										time_to = GetDateTime(m_dr_new, "CD_TO_TIME2");
                                        mpxException.SetInterval(time_from, time_to, IntervalType.Interval_2);

										if(!((m_dr_new["CD_FROM_TIME3"] == DBNull.Value)))
										{
											time_from = GetDateTime(m_dr_new, "CD_FROM_TIME3");
											time_to = GetDateTime(m_dr_new, "CD_TO_TIME3");
											mpxException.SetInterval(time_from, time_to, IntervalType.Interval_3);
										}
									}
								}
							}
							if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
							if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }

							// Registered in three places: cals_found against duplicates,
							// res_uids_for_cals for the resource stage and file.Calendars for the
							// file itself.
							cals_found.Add(calendar_UID, calendarParentId);
							res_uids_for_cals.Add(RES_UID, mpxc);
							file.Calendars.Add(mpxc);
						}
						}
					}

				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }

				#endregion

				file.RaiseLoadProgressChanged(20);

				#region "Recursos"

				// The SQL already keeps only RES_UID above zero; the check below further needs a
				// non-null RES_ID and a RES_UID that unboxes to Int32.
				m_sSQL = "SELECT * FROM MSP_RESOURCES_PROJ_READVIEW WHERE (RES_UID > 0)";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();

				while(m_dr.Read())
				{
					resId = m_dr["RES_ID"];
					resUId = m_dr["RES_UID"];

					if(!(resId == DBNull.Value) && (int)resUId >= 0)
					{
						// Each qualifying row creates a resource and marks it non-null; its
						// UniqueID and ID are copied from the row before any other attribute,
						// since the calendar lookup below uses the UniqueID.
						mpxResource = file.addResource();
						mpxResource.IsNull = false;

						mpxResource.UniqueID = Convert.ToInt32(resUId);
						mpxResource.ID = Convert.ToInt32(resId);

						bool _calendarParentIdFound = false;

                        // A resource with its own calendar from the previous stage uses that
                        // calendar and later renames it; any other resource is given the project
                        // calendar, whose name stays untouched.
                        if (res_uids_for_cals.Contains(mpxResource.UniqueID))
						{
                            mpxc = (MPXCalendar)res_uids_for_cals[mpxResource.UniqueID];

							_calendarParentIdFound = true;
						}
						else
						{
							mpxc = file.GetProjectCalendar();
						}

						#region "Atributos Principais"
						// From here each attribute is either read from the row or set to a fixed
						// default; custom, enterprise and outline slots all start empty, zero,
						// false or DateTime.MinValue.
						mpxResource.AccrueAt = new MPPAccrueAt(file, GetInt32(m_dr, "RES_ACCRUE_AT"));
						mpxResource.ActualCost = new MPPCost(file, GetDouble(m_dr, "RES_ACT_COST"));
						// Actual, baseline and schedule start and finish dates of a resource are
						// not read from the view; they are all set to DateTime.MinValue.
						mpxResource.ActualFinish = new MPPDate(file, DateTime.MinValue);
						mpxResource.ActualOvertimeCost = new MPPCost(file, GetDouble(m_dr, "RES_ACT_OVT_COST"));


						mpxResource.ActualOvertimeWork = new MPPWork(file, GetDouble(m_dr, "RES_ACT_OVT_WORK"), mpxResource);


						mpxResource.ActualStart = new MPPDate(file, DateTime.MinValue);

						mpxResource.ActualWork = new MPPWork(file, GetDouble(m_dr, "RES_ACT_WORK"), mpxResource);

						mpxResource.ACWP = new MPPCost(file, GetDouble(m_dr, "RES_ACWP"));
						// Unread durations are built as zero with format code -1, the same pattern
						// used for every custom and enterprise duration slot below.
						mpxResource.AssignmentDelay = new MPPDuration(file, 0, -1);
						mpxResource.Assignment = new MPPBool(file, false);
						mpxResource.AssignmentUnits = new MPPPercent(file, 0);
						mpxResource.AvailableFrom = new MPPDate(file, GetDateTime(m_dr, "RES_AVAIL_FROM"));
						mpxResource.AvailableTo = new MPPDate(file, GetDateTime(m_dr, "RES_AVAIL_TO"));

						// Taken from whichever calendar was chosen above, so a resource without
						// its own calendar reports the project calendar's base calendar name.
						mpxResource.BaseCalendar = mpxc.BaseCalendarName;

						mpxResource.BaselineCost = new MPPCost(file, GetDouble(m_dr, "RES_BASE_COST"));
						mpxResource.BaselineFinish = new MPPDate(file, DateTime.MinValue);
						mpxResource.BaselineStart = new MPPDate(file, DateTime.MinValue);

						mpxResource.BaselineWork = new MPPWork(file, GetDouble(m_dr, "RES_BASE_WORK"), mpxResource);


						mpxResource.BCWP = new MPPCost(file, GetDouble(m_dr, "RES_BCWP"));
						mpxResource.BCWS = new MPPCost(file, GetDouble(m_dr, "RES_BCWS"));

						mpxResource.CanLevel = new MPPBool(file, GetBool(m_dr, "RES_CAN_LEVEL"));
						mpxResource.Code = "";
						mpxResource.Confirmed = new MPPBool(file, false);

						mpxResource.Cost = new MPPCost(file, GetDouble(m_dr, "RES_COST"));

						mpxResource.CostPerUse = new MPPCost(file, GetDouble(m_dr, "RES_COST_PER_USE"));
						mpxResource.CostRateTable = new MPPCostRateTable(file, MPPCostRateTableEnum.NONE);
						// Derived with the MPPCost subtraction operator, so Cost and BaselineCost
						// must both be assigned first: a cost of 1200 over a baseline of 1000
						// gives 200.
						mpxResource.CostVariance = mpxResource.Cost - mpxResource.BaselineCost;

						mpxResource.Cost1 = new MPPCost(file, (decimal)0);
						mpxResource.Cost2 = new MPPCost(file, (decimal)0);
						mpxResource.Cost3 = new MPPCost(file, (decimal)0);
						mpxResource.Cost4 = new MPPCost(file, (decimal)0);
						mpxResource.Cost5 = new MPPCost(file, (decimal)0);
						mpxResource.Cost6 = new MPPCost(file, (decimal)0);
						mpxResource.Cost7 = new MPPCost(file, (decimal)0);
						mpxResource.Cost8 = new MPPCost(file, (decimal)0);
						mpxResource.Cost9 = new MPPCost(file, (decimal)0);
						mpxResource.Cost10 = new MPPCost(file, (decimal)0);
						// CV is BCWP minus ACWP, both assigned above: 800 earned against 1000
						// actual gives -200.
						mpxResource.CV = mpxResource.BCWP - mpxResource.ACWP;
						mpxResource.Date1 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date2 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date3 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date4 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date5 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date6 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date7 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date8 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date9 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Date10 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Duration1 = new MPPDuration(file, 0, -1);
						mpxResource.Duration2 = new MPPDuration(file, 0, -1);
						mpxResource.Duration3 = new MPPDuration(file, 0, -1);
						mpxResource.Duration4 = new MPPDuration(file, 0, -1);
						mpxResource.Duration5 = new MPPDuration(file, 0, -1);
						mpxResource.Duration6 = new MPPDuration(file, 0, -1);
						mpxResource.Duration7 = new MPPDuration(file, 0, -1);
						mpxResource.Duration8 = new MPPDuration(file, 0, -1);
						mpxResource.Duration9 = new MPPDuration(file, 0, -1);
						mpxResource.Duration10 = new MPPDuration(file, 0, -1);
						mpxResource.EmailAddress = "";
						mpxResource.EnterpriseBaseCalendar = new MPPBool(file, false);
						mpxResource.EnterpriseCost1 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost2 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost3 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost4 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost5 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost6 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost7 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost8 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost9 = new MPPCost(file, 0);
						mpxResource.EnterpriseCost10 = new MPPCost(file, 0);
						mpxResource.EnterpriseDate1 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate2 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate3 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate4 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate5 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate6 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate7 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate8 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate9 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate10 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate11 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate12 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate13 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate14 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate15 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate16 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate17 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate18 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate19 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate20 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate21 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate22 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate23 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate24 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate25 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate26 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate27 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate28 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate29 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDate30 = new MPPDate(file, DateTime.MinValue);
						mpxResource.EnterpriseDuration1 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration2 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration3 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration4 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration5 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration6 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration7 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration8 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration9 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseDuration10 = new MPPDuration(file, 0, -1);
						mpxResource.EnterpriseFlag1 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag2 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag3 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag4 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag5 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag6 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag7 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag8 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag9 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag10 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag11 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag12 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag13 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag14 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag15 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag16 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag17 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag18 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag19 = new MPPBool(file, false);
						mpxResource.EnterpriseFlag20 = new MPPBool(file, false);
						mpxResource.EnterpriseNumber1 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber2 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber3 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber4 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber5 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber6 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber7 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber8 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber9 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber10 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber11 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber12 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber13 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber14 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber15 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber16 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber17 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber18 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber19 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber20 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber21 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber22 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber23 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber24 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber25 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber26 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber27 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber28 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber29 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber30 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber31 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber32 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber33 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber34 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber35 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber36 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber37 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber38 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber39 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseNumber40 = new MPPNumber(file, (decimal)0);
						mpxResource.EnterpriseRequiredValues = new MPPBool(file, false);
						mpxResource.EnterpriseResourceOutlineCode1 = "";
						mpxResource.EnterpriseResourceOutlineCode2 = "";
						mpxResource.EnterpriseResourceOutlineCode3 = "";
						mpxResource.EnterpriseResourceOutlineCode4 = "";
						mpxResource.EnterpriseResourceOutlineCode5 = "";
						mpxResource.EnterpriseResourceOutlineCode6 = "";
						mpxResource.EnterpriseResourceOutlineCode7 = "";
						mpxResource.EnterpriseResourceOutlineCode8 = "";
						mpxResource.EnterpriseResourceOutlineCode9 = "";
						mpxResource.EnterpriseResourceOutlineCode10 = "";
						mpxResource.EnterpriseResourceOutlineCode11 = "";
						mpxResource.EnterpriseResourceOutlineCode12 = "";
						mpxResource.EnterpriseResourceOutlineCode13 = "";
						mpxResource.EnterpriseResourceOutlineCode14 = "";
						mpxResource.EnterpriseResourceOutlineCode15 = "";
						mpxResource.EnterpriseResourceOutlineCode16 = "";
						mpxResource.EnterpriseResourceOutlineCode17 = "";
						mpxResource.EnterpriseResourceOutlineCode18 = "";
						mpxResource.EnterpriseResourceOutlineCode19 = "";
						mpxResource.EnterpriseResourceOutlineCode20 = "";
						mpxResource.EnterpriseResourceOutlineCode21 = "";
						mpxResource.EnterpriseResourceOutlineCode22 = "";
						mpxResource.EnterpriseResourceOutlineCode23 = "";
						mpxResource.EnterpriseResourceOutlineCode24 = "";
						mpxResource.EnterpriseResourceOutlineCode25 = "";
						mpxResource.EnterpriseResourceOutlineCode26 = "";
						mpxResource.EnterpriseResourceOutlineCode27 = "";
						mpxResource.EnterpriseResourceOutlineCode28 = "";
						mpxResource.EnterpriseResourceOutlineCode29 = "";
						mpxResource.EnterpriseTeamMember = new MPPBool(file, false);
						mpxResource.EnterpriseText1 = "";
						mpxResource.EnterpriseText2 = "";
						mpxResource.EnterpriseText3 = "";
						mpxResource.EnterpriseText4 = "";
						mpxResource.EnterpriseText5 = "";
						mpxResource.EnterpriseText6 = "";
						mpxResource.EnterpriseText7 = "";
						mpxResource.EnterpriseText8 = "";
						mpxResource.EnterpriseText9 = "";
						mpxResource.EnterpriseText10 = "";
						mpxResource.EnterpriseText11 = "";
						mpxResource.EnterpriseText12 = "";
						mpxResource.EnterpriseText13 = "";
						mpxResource.EnterpriseText14 = "";
						mpxResource.EnterpriseText15 = "";
						mpxResource.EnterpriseText16 = "";
						mpxResource.EnterpriseText17 = "";
						mpxResource.EnterpriseText18 = "";
						mpxResource.EnterpriseText19 = "";
						mpxResource.EnterpriseText20 = "";
						mpxResource.EnterpriseText21 = "";
						mpxResource.EnterpriseText22 = "";
						mpxResource.EnterpriseText23 = "";
						mpxResource.EnterpriseText24 = "";
						mpxResource.EnterpriseText25 = "";
						mpxResource.EnterpriseText26 = "";
						mpxResource.EnterpriseText27 = "";
						mpxResource.EnterpriseText28 = "";
						mpxResource.EnterpriseText29 = "";
						mpxResource.EnterpriseText30 = "";
						mpxResource.EnterpriseText31 = "";
						mpxResource.EnterpriseText32 = "";
						mpxResource.EnterpriseText33 = "";
						mpxResource.EnterpriseText34 = "";
						mpxResource.EnterpriseText35 = "";
						mpxResource.EnterpriseText36 = "";
						mpxResource.EnterpriseText37 = "";
						mpxResource.EnterpriseText38 = "";
						mpxResource.EnterpriseText39 = "";
						mpxResource.EnterpriseText40 = "";
						mpxResource.EnterpriseUniqueID = 0;

						mpxResource.Finish = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish1 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish2 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish3 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish4 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish5 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish6 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish7 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish8 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish9 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Finish10 = new MPPDate(file, DateTime.MinValue);

						mpxResource.Flag1 = new MPPBool(file, false);
						mpxResource.Flag2 = new MPPBool(file, false);
						mpxResource.Flag3 = new MPPBool(file, false);
						mpxResource.Flag4 = new MPPBool(file, false);
						mpxResource.Flag5 = new MPPBool(file, false);
						mpxResource.Flag6 = new MPPBool(file, false);
						mpxResource.Flag7 = new MPPBool(file, false);
						mpxResource.Flag8 = new MPPBool(file, false);
						mpxResource.Flag9 = new MPPBool(file, false);
						mpxResource.Flag10 = new MPPBool(file, false);
						mpxResource.Flag11 = new MPPBool(file, false);
						mpxResource.Flag12 = new MPPBool(file, false);
						mpxResource.Flag13 = new MPPBool(file, false);
						mpxResource.Flag14 = new MPPBool(file, false);
						mpxResource.Flag15 = new MPPBool(file, false);
						mpxResource.Flag16 = new MPPBool(file, false);
						mpxResource.Flag17 = new MPPBool(file, false);
						mpxResource.Flag18 = new MPPBool(file, false);
						mpxResource.Flag19 = new MPPBool(file, false);
						mpxResource.Flag20 = new MPPBool(file, false);
						mpxResource.Generic = new MPPBool(file, false);
						mpxResource.Group = "";
						mpxResource.GroupBySummary = new MPPBool(file, false);
						mpxResource.Hyperlink = "";
						mpxResource.HyperlinkAddress = "";
						mpxResource.HyperlinkHref = "";
						mpxResource.HyperlinkSubAddress = "";
						mpxResource.Inactive = new MPPBool(file, false);
						mpxResource.Initials = GetText(m_dr, "RES_INITIALS");
						mpxResource.LevelingDelay = new MPPDuration(file, 0, -1);
						mpxResource.LinkedFields = new MPPBool(file, false);
						mpxResource.MaterialLabel = "";

						// RES_MAX_UNITS holds a fraction and is scaled to percent: 1.0 becomes 100
						// and 0.5 becomes 50.
						mpxResource.MaxUnits = new MPPPercent(file, GetDecimal(m_dr, "RES_MAX_UNITS") * 100);


						mpxResource.Name = GetText(m_dr, "RES_NAME");


						// Notes come through GetNotes from the RTF column; a null result is
						// replaced by an empty string before GetNotesText derives the plain text
						// from it.
						mpxResource.Notes = GetNotes(m_dr, "RES_RTF_NOTES");
						if(mpxResource.Notes == null)
						{
							mpxResource.Notes = "";
						}
						mpxResource.NotesText = file.GetNotesText(mpxResource.Notes);


						mpxResource.Number1 = new MPPNumber(file, (double)0);
						mpxResource.Number2 = new MPPNumber(file, (double)0);
						mpxResource.Number3 = new MPPNumber(file, (double)0);
						mpxResource.Number4 = new MPPNumber(file, (double)0);
						mpxResource.Number5 = new MPPNumber(file, (double)0);
						mpxResource.Number6 = new MPPNumber(file, (double)0);
						mpxResource.Number7 = new MPPNumber(file, (double)0);
						mpxResource.Number8 = new MPPNumber(file, (double)0);
						mpxResource.Number9 = new MPPNumber(file, (double)0);
						mpxResource.Number10 = new MPPNumber(file, (double)0);
						mpxResource.Number11 = new MPPNumber(file, (double)0);
						mpxResource.Number12 = new MPPNumber(file, (double)0);
						mpxResource.Number13 = new MPPNumber(file, (double)0);
						mpxResource.Number14 = new MPPNumber(file, (double)0);
						mpxResource.Number15 = new MPPNumber(file, (double)0);
						mpxResource.Number16 = new MPPNumber(file, (double)0);
						mpxResource.Number17 = new MPPNumber(file, (double)0);
						mpxResource.Number18 = new MPPNumber(file, (double)0);
						mpxResource.Number19 = new MPPNumber(file, (double)0);
						mpxResource.Number20 = new MPPNumber(file, (double)0);

						mpxResource.Objects = GetInt32(m_dr, "RES_NUM_OBJECTS");

						mpxResource.OutlineCode1 = "";
						mpxResource.OutlineCode2 = "";
						mpxResource.OutlineCode3 = "";
						mpxResource.OutlineCode4 = "";
						mpxResource.OutlineCode5 = "";
						mpxResource.OutlineCode6 = "";
						mpxResource.OutlineCode7 = "";
						mpxResource.OutlineCode8 = "";
						mpxResource.OutlineCode9 = "";
						mpxResource.OutlineCode10 = "";
						mpxResource.Overallocated = new MPPBool(file, GetBool(m_dr, "RES_IS_OVERALLOCATED"));
						mpxResource.OvertimeCost = new MPPCost(file, GetDouble(m_dr, "RES_OVT_COST"));
						mpxResource.OvertimeRate = new MPPRate(file, (double)GetDecimal(m_dr, "RES_OVT_RATE"));


						mpxResource.OvertimeWork = new MPPWork(file, GetDouble(m_dr, "RES_OVT_WORK"), mpxResource);


						mpxResource.Peak = new MPPPercent(file, GetDecimal(m_dr, "RES_PEAK"));
						mpxResource.Phonetics = "";
						// Project holds the title read in the options stage, so with no options
						// row it is whatever ProjectTab already held.
						mpxResource.Project = file.ProjectHeader.ProjectTab;
						mpxResource.RBS = "";


						mpxResource.RegularWork = new MPPWork(file, GetDouble(m_dr, "RES_REG_WORK"), mpxResource);


						mpxResource.RemainingCost = new MPPCost(file, GetDouble(m_dr, "RES_REM_COST"));
						mpxResource.RemainingOvertimeCost = new MPPCost(file, GetDouble(m_dr, "RES_REM_OVT_COST"));


						mpxResource.RemainingOvertimeWork = new MPPWork(file, GetDouble(m_dr, "RES_REM_OVT_WORK"), mpxResource);


						mpxResource.RemainingWork = new MPPWork(file, GetDouble(m_dr, "RES_REM_WORK"), mpxResource);

						mpxResource.ResponsePending = new MPPBool(file, false);

						// The calendar chosen above is attached; only a resource with its own
						// calendar renames it, so the placeholder "17" becomes this resource's
						// Name, while the shared project calendar is never renamed here.
						mpxResource.ResourceCalendar = mpxc;
						if(_calendarParentIdFound == true)
						{
							mpxResource.ResourceCalendar.Name = mpxResource.Name;
						}

						// The rate format is the low five bits of RES_STD_RATE_FMT: a stored 35 is
						// masked to 3, since 35 is 32 plus 3.
						mpxResource.StandardRate = new MPPRate(file, (double)GetDecimal(m_dr, "RES_STD_RATE"), GetInt32(m_dr, "RES_STD_RATE_FMT") & 0x1F);

						mpxResource.Start = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start1 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start2 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start3 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start4 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start5 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start6 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start7 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start8 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start9 = new MPPDate(file, DateTime.MinValue);
						mpxResource.Start10 = new MPPDate(file, DateTime.MinValue);

						// SV is BCWP minus BCWS: 800 earned against 1000 scheduled gives -200.
						mpxResource.SV = mpxResource.BCWP - mpxResource.BCWS;
						mpxResource.TaskSummaryName = "";
						mpxResource.TeamStatusPending = new MPPBool(file, false);
						mpxResource.Text1 = "";
						mpxResource.Text2 = "";
						mpxResource.Text3 = "";
						mpxResource.Text4 = "";
						mpxResource.Text5 = "";
						mpxResource.Text6 = "";
						mpxResource.Text7 = "";
						mpxResource.Text8 = "";
						mpxResource.Text9 = "";
						mpxResource.Text10 = "";
						mpxResource.Text11 = "";
						mpxResource.Text12 = "";
						mpxResource.Text13 = "";
						mpxResource.Text14 = "";
						mpxResource.Text15 = "";
						mpxResource.Text16 = "";
						mpxResource.Text17 = "";
						mpxResource.Text18 = "";
						mpxResource.Text19 = "";
						mpxResource.Text20 = "";
						mpxResource.Text21 = "";
						mpxResource.Text22 = "";
						mpxResource.Text23 = "";
						mpxResource.Text24 = "";
						mpxResource.Text25 = "";
						mpxResource.Text26 = "";
						mpxResource.Text27 = "";
						mpxResource.Text28 = "";
						mpxResource.Text29 = "";
						mpxResource.Text30 = "";
						// The resource type read here is checked in the assignment stage, where a
						// WORK resource makes its assignments use the resource calendar.
						mpxResource.Type = new MPPResourceType(file, GetInt32(m_dr, "RES_RTYPE"));

						mpxResource.UpdateNeeded = new MPPBool(file, false);
						mpxResource.VAC = new MPPCost(file, 0);
						mpxResource.WindowsUserAccount = "";
						mpxResource.Work = new MPPWork(file, GetDouble(m_dr, "RES_WORK"), mpxResource);


						// Work must already be assigned, since WorkVariance subtracts BaselineWork
						// from it.
						mpxResource.WorkVariance = mpxResource.Work - mpxResource.BaselineWork;

						mpxResource.Workgroup = new MPPWorkgroup(file, MPPWorkgroupEnum.DEFAULT);
						// Rounded share of actual work in total work, 0 when total work is 0: 30
						// of 120 gives 25. Math.Round's default rounding goes to the even
						// neighbour, so 1 of 8, which is 12.5, gives 12.
						mpxResource.PercentWorkComplete = new MPPPercent(file, mpxResource.Work.Work == 0 ? 0 : Math.Round(100 * mpxResource.ActualWork.Work / mpxResource.Work.Work));

                        #endregion

                        #region "Campos Texto"
                        // Text field rows tied to this resource's UID; only the one field id in
                        // the switch is used, filling Group, and every other id is ignored. The
                        // same text view is queried again per task UID in the task stage.
                        m_sSQL = "SELECT * FROM MSP_TEXT_FIELDS_PROJ_READVIEW WHERE (TEXT_REF_UID = " + mpxResource.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						while(m_dr_new.Read())
						{
							int fieldId = GetInt32(m_dr_new, "TEXT_FIELD_ID");
							string fieldValue = GetText(m_dr_new, "TEXT_VALUE");

							switch(fieldId)
							{
                                case 205520899:
                                    mpxResource.Group = fieldValue;
                                    break;
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
						#endregion

					}

				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }

				#endregion

				file.RaiseLoadProgressChanged(30);

				#region "Tarefas"
				// Task rows are read only when RESERVED_DATA is null or '0'; each qualifying row
				// further needs a non-null TASK_ID and a TASK_UID that unboxes to a non-negative
				// Int32.
				m_sSQL = "SELECT * FROM MSP_TASKS_PROJ_READVIEW WHERE (RESERVED_DATA Is Null OR RESERVED_DATA = '0')";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();
				while(m_dr.Read())
				{

					Object taskId = m_dr["TASK_ID"];
					Object taskUId = m_dr["TASK_UID"];

					if(!(taskId == DBNull.Value) && (int)taskUId >= 0)
					{
						mpxTask = file.addTask();

						#region "Opções de Duração"
						// The task's duration format applies to actual, scheduled, remaining,
						// slack and variance durations; only the baseline duration uses the
						// separate baseline format column.
						int _durationFormat = GetInt32(m_dr, "TASK_DUR_FMT");
						int _baseDurationFormat = GetInt32(m_dr, "TASK_BASE_DUR_FMT");

						mpxTask.ID = Convert.ToInt32(taskId);
						mpxTask.UniqueID = Convert.ToInt32(taskUId);
						// OldUniqueID and VisibleID start as copies of the database UID and ID.
						mpxTask.OldUniqueID = mpxTask.UniqueID;
						mpxTask.VisibleID = mpxTask.ID;
						#endregion

                        #region "Atributos Principais"
                        mpxTask.ActualCost = new MPPCost(file, GetDouble(m_dr, "TASK_ACT_COST"));

						mpxTask.ActualDuration = new MPPDuration(file, GetInt32(m_dr, "TASK_ACT_DUR"), _durationFormat);

						mpxTask.ActualFinish = new MPPDate(file, GetDateTime(m_dr, "TASK_ACT_FINISH"));
						mpxTask.ActualOvertimeCost = new MPPCost(file, GetDouble(m_dr, "TASK_ACT_OVT_COST"));


						mpxTask.ActualOvertimeWork = new MPPWork(file, GetDouble(m_dr, "TASK_ACT_OVT_WORK"));


						mpxTask.ActualOvertimeWorkProtected = new MPPWork(file, GetDouble(m_dr, "TASK_ACT_OVT_WORK_PROT"));


						mpxTask.ActualStart = new MPPDate(file, GetDateTime(m_dr, "TASK_ACT_START"));

						mpxTask.ActualWork = new MPPWork(file, GetDouble(m_dr, "TASK_ACT_WORK"));

						mpxTask.ActualWorkProtected = new MPPWork(file, GetDouble(m_dr, "TASK_ACT_WORK_PROT"));

						mpxTask.ACWP = new MPPCost(file, GetDouble(m_dr, "TASK_ACWP"));
						mpxTask.BaselineCost = new MPPCost(file, GetDouble(m_dr, "TASK_BASE_COST"));
						mpxTask.Baseline1Cost = new MPPCost(file, 0);
						mpxTask.Baseline2Cost = new MPPCost(file, 0);
						mpxTask.Baseline3Cost = new MPPCost(file, 0);
						mpxTask.Baseline4Cost = new MPPCost(file, 0);
						mpxTask.Baseline5Cost = new MPPCost(file, 0);
						mpxTask.Baseline6Cost = new MPPCost(file, 0);
						mpxTask.Baseline7Cost = new MPPCost(file, 0);
						mpxTask.Baseline8Cost = new MPPCost(file, 0);
						mpxTask.Baseline9Cost = new MPPCost(file, 0);
						mpxTask.Baseline10Cost = new MPPCost(file, 0);


						mpxTask.BaselineDuration = new MPPDuration(file, GetInt32(m_dr, "TASK_BASE_DUR"), _baseDurationFormat);


						mpxTask.Baseline1Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline2Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline3Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline4Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline5Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline6Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline7Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline8Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline9Duration = new MPPDuration(file, 0, 3);
						mpxTask.Baseline10Duration = new MPPDuration(file, 0, 3);

						mpxTask.BaselineFinish = new MPPDate(file, GetDateTime(m_dr, "TASK_BASE_FINISH"));
						mpxTask.Baseline1Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline2Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline3Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline4Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline5Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline6Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline7Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline8Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline9Finish = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline10Finish = new MPPDate(file, DateTime.MinValue);

						mpxTask.BaselineStart = new MPPDate(file, GetDateTime(m_dr, "TASK_BASE_START"));
						mpxTask.Baseline1Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline2Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline3Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline4Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline5Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline6Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline7Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline8Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline9Start = new MPPDate(file, DateTime.MinValue);
						mpxTask.Baseline10Start = new MPPDate(file, DateTime.MinValue);

						mpxTask.BaselineWork = new MPPWork(file, GetDouble(m_dr, "TASK_BASE_WORK"));
						mpxTask.Baseline1Work = new MPPWork(file, 0);
						mpxTask.Baseline2Work = new MPPWork(file, 0);
						mpxTask.Baseline3Work = new MPPWork(file, 0);
						mpxTask.Baseline4Work = new MPPWork(file, 0);
						mpxTask.Baseline5Work = new MPPWork(file, 0);
						mpxTask.Baseline6Work = new MPPWork(file, 0);
						mpxTask.Baseline7Work = new MPPWork(file, 0);
						mpxTask.Baseline8Work = new MPPWork(file, 0);
						mpxTask.Baseline9Work = new MPPWork(file, 0);
						mpxTask.Baseline10Work = new MPPWork(file, 0);
						mpxTask.BCWP = new MPPCost(file, GetDouble(m_dr, "TASK_BCWP"));
						mpxTask.BCWS = new MPPCost(file, GetDouble(m_dr, "TASK_BCWS"));
						mpxTask.BookingType = new MPPBookingType(file, MPPBookingTypeEnum.PROPOSED);
						mpxTask.Collapsed = GetBool(m_dr, "TASK_IS_COLLAPSED");
						mpxTask.Confirmed = new MPPBool(file, false);
						mpxTask.ConstraintDate = new MPPDate(file, GetDateTime(m_dr, "TASK_CONSTRAINT_DATE"));
						// The constraint type is read back further down to set the header's
						// StartSoon flag from the UID 0 task.
						mpxTask.ConstraintType = new MPPConstraintType(GetInt32(m_dr, "TASK_CONSTRAINT_TYPE"));
						mpxTask.Contact = "";
						mpxTask.Cost = new MPPCost(file, GetDouble(m_dr, "TASK_COST"));
						mpxTask.CostVariance = mpxTask.Cost - mpxTask.BaselineCost;
                        // CPI is BCWP divided by ACWP, or 0 when ACWP is 0: 800 earned against
                        // 1000 actual gives 0.8.
                        mpxTask.CPI = new MPPNumber(file, mpxTask.ACWP.Cost != 0 ? mpxTask.BCWP.Cost / mpxTask.ACWP.Cost : 0);
                        mpxTask.Created = new MPPDate(file, GetDateTime(m_dr, "TASK_CREATION_DATE"));
						mpxTask.Critical = new MPPBool(file, GetBool(m_dr, "TASK_IS_CRITICAL"));
						mpxTask.CV = mpxTask.BCWP - mpxTask.ACWP;
                        // CV percent is CV over BCWP times 100, or 0 when BCWP is 0: a CV of -200
                        // on 800 earned gives -25.
                        mpxTask.CVPercent = new MPPPercent(file, mpxTask.BCWP.Cost != 0 ? (mpxTask.CV.Cost / mpxTask.BCWP.Cost) * 100 : 0);
                        mpxTask.Deadline = new MPPDate(file, GetDateTime(m_dr, "TASK_DEADLINE"));
						// Estimated is set before Duration because the duration constructor takes
						// its Bool as the estimated marker.
						mpxTask.Estimated = new MPPBool(file, GetBool(m_dr, "TASK_DUR_IS_EST"));
						mpxTask.Duration = new MPPDuration(file, GetInt32(m_dr, "TASK_DUR"), _durationFormat, mpxTask.Estimated.Bool);
						mpxTask.DurationVariance = new MPPDuration(file, GetInt32(m_dr, "TASK_DUR_VAR"), _durationFormat);
						// The divisor for EAC is CPI when positive and 1 otherwise, so a task with
						// no actual cost, whose CPI is 0, never divides by zero. With ACWP 1000,
						// baseline cost 2000 and BCWP 800, CPI 0.8 gives 1000 + 1200 / 0.8 = 2500;
						// with ACWP 0, baseline 2000 and BCWP 0 the divisor is 1 and EAC is 2000.
						decimal convalorInaceitavel = mpxTask.CPI.Number > 0 ? mpxTask.CPI.Number : 1;
						mpxTask.EAC = new MPPCost(file, mpxTask.ACWP.Cost + (mpxTask.BaselineCost.Cost - mpxTask.BCWP.Cost) / convalorInaceitavel);
						mpxTask.EarlyFinish = new MPPDate(file, GetDateTime(m_dr, "TASK_EARLY_FINISH"));
						mpxTask.EarlyStart = new MPPDate(file, GetDateTime(m_dr, "TASK_EARLY_START"));
						mpxTask.EarnedValueMethod = new MPPEarnedValueMethod(file, MPPEarnedValueMethodEnum.PERCENT_COMPLETE);
						mpxTask.EffortDriven = new MPPBool(file, GetBool(m_dr, "TASK_IS_EFFORT_DRIVEN"));
						mpxTask.ExternalTask = new MPPBool(file, GetBool(m_dr, "TASK_IS_EXTERNAL"));
						mpxTask.Finish = new MPPDate(file, GetDateTime(m_dr, "TASK_FINISH_DATE"));
						// Finish and start slack are not read and start as zero durations; the
						// final pass compares them when it recomputes TotalSlack.
						mpxTask.FinishSlack = new MPPDuration(file, 0, _durationFormat);

						mpxTask.FinishVariance = new MPPDurationVariance(file, GetInt32(m_dr, "TASK_FINISH_VAR"), _durationFormat);
						mpxTask.FixedCost = new MPPCost(file, GetDouble(m_dr, "TASK_FIXED_COST"));
						mpxTask.FixedCostAccrual = new MPPAccrueType(GetInt32(m_dr, "TASK_FIXED_COST_ACCRUAL"));
						mpxTask.Flag1 = new MPPBool(file, false);
						mpxTask.Flag2 = new MPPBool(file, false);
						mpxTask.Flag3 = new MPPBool(file, false);
						mpxTask.Flag4 = new MPPBool(file, false);
						mpxTask.Flag5 = new MPPBool(file, false);
						mpxTask.Flag6 = new MPPBool(file, false);
						mpxTask.Flag7 = new MPPBool(file, false);
						mpxTask.Flag8 = new MPPBool(file, false);
						mpxTask.Flag9 = new MPPBool(file, false);
						mpxTask.Flag10 = new MPPBool(file, false);
						mpxTask.Flag11 = new MPPBool(file, false);
						mpxTask.Flag12 = new MPPBool(file, false);
						mpxTask.Flag13 = new MPPBool(file, false);
						mpxTask.Flag14 = new MPPBool(file, false);
						mpxTask.Flag15 = new MPPBool(file, false);
						mpxTask.Flag16 = new MPPBool(file, false);
						mpxTask.Flag17 = new MPPBool(file, false);
						mpxTask.Flag18 = new MPPBool(file, false);
						mpxTask.Flag19 = new MPPBool(file, false);
						mpxTask.Flag20 = new MPPBool(file, false);
						mpxTask.FreeSlack = new MPPDuration(file, GetInt32(m_dr, "TASK_FREE_SLACK"), _durationFormat);

						mpxTask.GroupBySummary = new MPPBool(file, false);
						mpxTask.HideBar = new MPPBool(file, GetBool(m_dr, "TASK_BAR_IS_HIDDEN"));
						mpxTask.IgnoreResourceCalendar = new MPPBool(file, GetBool(m_dr, "TASK_IGNORES_RES_CAL"));
						mpxTask.LateFinish = new MPPDate(file, GetDateTime(m_dr, "TASK_LATE_FINISH"));
						mpxTask.LateStart = new MPPDate(file, GetDateTime(m_dr, "TASK_LATE_START"));
						mpxTask.LevelAssignments = new MPPBool(file, GetBool(m_dr, "TASK_LEVELING_ADJUSTS_ASSN"));
						mpxTask.LevelingCanSplit = new MPPBool(file, GetBool(m_dr, "TASK_LEVELING_CAN_SPLIT"));
						// The leveling delay carries its own format column instead of the task
						// duration format.
						mpxTask.LevelingDelay = new MPPDuration(file, GetInt32(m_dr, "TASK_LEVELING_DELAY"), GetInt32(m_dr, "TASK_LEVELING_DELAY_FMT"));
						mpxTask.LinkedFields = new MPPBool(file, GetBool(m_dr, "TASK_HAS_LINKED_FIELDS"));
						mpxTask.Marked = new MPPBool(file, GetBool(m_dr, "TASK_IS_MARKED"));
						mpxTask.Milestone = new MPPBool(file, GetBool(m_dr, "TASK_IS_MILESTONE"));
						mpxTask.Name = GetText(m_dr, "TASK_NAME");
						mpxTask.Notes = GetNotes(m_dr, "TASK_RTF_NOTES");
						mpxTask.NotesText = file.GetNotesText(mpxTask.Notes);
						mpxTask.Number1 = new MPPNumber(file, (decimal)0);
						mpxTask.Number2 = new MPPNumber(file, (decimal)0);
						mpxTask.Number3 = new MPPNumber(file, (decimal)0);
						mpxTask.Number4 = new MPPNumber(file, (decimal)0);
						mpxTask.Number5 = new MPPNumber(file, (decimal)0);
						mpxTask.Number6 = new MPPNumber(file, (decimal)0);
						mpxTask.Number7 = new MPPNumber(file, (decimal)0);
						mpxTask.Number8 = new MPPNumber(file, (decimal)0);
						mpxTask.Number9 = new MPPNumber(file, (decimal)0);
						mpxTask.Number10 = new MPPNumber(file, (decimal)0);
						mpxTask.Number11 = new MPPNumber(file, (decimal)0);
						mpxTask.Number12 = new MPPNumber(file, (decimal)0);
						mpxTask.Number13 = new MPPNumber(file, (decimal)0);
						mpxTask.Number14 = new MPPNumber(file, (decimal)0);
						mpxTask.Number15 = new MPPNumber(file, (decimal)0);
						mpxTask.Number16 = new MPPNumber(file, (decimal)0);
						mpxTask.Number17 = new MPPNumber(file, (decimal)0);
						mpxTask.Number18 = new MPPNumber(file, (decimal)0);
						mpxTask.Number19 = new MPPNumber(file, (decimal)0);
						mpxTask.Number20 = new MPPNumber(file, (decimal)0);
						// Outline codes start null and stay null unless the outline code query
						// below finds a matching field row.
						mpxTask.OutlineCode1 = null;
						mpxTask.OutlineCode2 = null;
						mpxTask.OutlineCode3 = null;
						mpxTask.OutlineCode4 = null;
						mpxTask.OutlineCode5 = null;
						mpxTask.OutlineCode6 = null;
						mpxTask.OutlineCode7 = null;
						mpxTask.OutlineCode8 = null;
						mpxTask.OutlineCode9 = null;
						mpxTask.OutlineCode10 = null;
						mpxTask.Objects = GetInt32(m_dr, "TASK_NUM_OBJECTS");
						// The row with ID 0 is forced to outline level 0 whatever
						// TASK_OUTLINE_LEVEL holds; every other task takes the stored level.
						if(mpxTask.ID == 0)
						{
							mpxTask.OutlineLevel = 0;
						}
						else
						{
							mpxTask.OutlineLevel = GetInt32(m_dr, "TASK_OUTLINE_LEVEL");
						}

						// The stored level is kept aside before the later passes overwrite
						// OutlineLevel on blank tasks.
						mpxTask.OutlineLevelOriginal = mpxTask.OutlineLevel;

						mpxTask.Overallocated = new MPPBool(file, GetBool(m_dr, "TASK_IS_OVERALLOCATED"));
						mpxTask.OutlineNumber = GetText(m_dr, "TASK_OUTLINE_NUM");
						mpxTask.OvertimeCost = new MPPCost(file, GetDouble(m_dr, "TASK_OVT_COST"));
						mpxTask.OvertimeWork = new MPPWork(file, GetDouble(m_dr, "TASK_OVT_WORK"));


						mpxTask.PercentComplete = new MPPPercent(file, GetDecimal(m_dr, "TASK_PCT_COMP"));


						mpxTask.PercentWorkComplete = new MPPPercent(file, GetDecimal(m_dr, "TASK_PCT_WORK_COMP"));


						mpxTask.PhysicalPercentComplete = new MPPPercent(file, GetDecimal(m_dr, "TASK_PHY_PCT_COMP"));
						// Empty relation lists; the dependency stage adds to them once every task
						// exists.
						mpxTask.Predecessors = new MPPRelationList();
						mpxTask.PreleveledFinish = new MPPDate(file, GetDateTime(m_dr, "TASK_PRELEVELED_FINISH"));
						mpxTask.PreleveledStart = new MPPDate(file, GetDateTime(m_dr, "TASK_PRELEVELED_START"));
						// Priority is copied into the project header when this is the UID 0 task
						// read before any non-blank task.
						mpxTask.Priority = GetInt32(m_dr, "TASK_PRIORITY");
						mpxTask.Project = "";
						mpxTask.Recurring = new MPPBool(file, GetBool(m_dr, "TASK_IS_RECURRING"));
						mpxTask.RegularWork = new MPPWork(file, GetDouble(m_dr, "TASK_REG_WORK"));
						mpxTask.RemainingCost = new MPPCost(file, GetDouble(m_dr, "TASK_REM_COST"));
						mpxTask.RemainingDuration = new MPPDuration(file, GetInt32(m_dr, "TASK_REM_DUR"), _durationFormat);
						mpxTask.RemainingOvertimeCost = new MPPCost(file, GetDouble(m_dr, "TASK_REM_OVT_COST"));
						mpxTask.RemainingOvertimeWork = new MPPWork(file, GetDouble(m_dr, "TASK_REM_OVT_WORK"));
						mpxTask.RemainingWork = new MPPWork(file, GetDouble(m_dr, "TASK_REM_WORK"));
						mpxTask.ResponsePending = new MPPBool(file, false);
						mpxTask.Resume = new MPPDate(file, GetDateTime(m_dr, "TASK_RESUME_DATE"));
						mpxTask.Rollup = new MPPBool(file, GetBool(m_dr, "TASK_IS_ROLLED_UP"));
						// SPI is BCWP over BCWS, or 0 when BCWS is 0: 800 earned against 1000
						// scheduled gives 0.8.
						mpxTask.SPI = new MPPNumber(file, mpxTask.BCWS.Cost != 0 ? mpxTask.BCWP.Cost / mpxTask.BCWS.Cost : 0);
						mpxTask.Start = new MPPDate(file, GetDateTime(m_dr, "TASK_START_DATE"));
						// A task with no start date is treated as a blank row: it is left out of
						// the header date totals below and gets placeholder values in the later
						// sorting passes.
						if(mpxTask.Start.Date == DateTime.MinValue)
						{
							mpxTask.IsNull = true;
						}
						mpxTask.StartSlack = new MPPDuration(file, 0, _durationFormat);

						mpxTask.StartVariance = new MPPDurationVariance(file, GetInt32(m_dr, "TASK_START_VAR"), _durationFormat);

						mpxTask.Start1 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start2 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start3 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start4 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start5 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start6 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start7 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start8 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start9 = new MPPDate(file, DateTime.MinValue);
						mpxTask.Start10 = new MPPDate(file, DateTime.MinValue);

						mpxTask.Stop = new MPPDate(file, GetDateTime(m_dr, "TASK_STOP_DATE"));
						mpxTask.SubprojectFile = "";
						mpxTask.SubprojectReadonly = new MPPBool(file, GetBool(m_dr, "TASK_IS_READONLY_SUBPROJ"));
						mpxTask.Successors = new MPPRelationList();
						mpxTask.Summary = new MPPBool(file, GetBool(m_dr, "TASK_IS_SUMMARY"));
						mpxTask.SV = mpxTask.BCWP - mpxTask.BCWS;
                        mpxTask.SVPercent = new MPPPercent(file, mpxTask.BCWS.Cost != 0 ? (mpxTask.SV.Cost / mpxTask.BCWS.Cost) * 100 : 0);


						// -1 in TASK_CAL_UID leaves TaskCalendar unset; any other value is looked
						// up among the base calendars by UID, so what a task pointing at any other
						// UID gets depends on getBaseCalendarByUniqueID.
						int mpxTaskCalendar = GetInt32(m_dr, "TASK_CAL_UID");


						if(mpxTaskCalendar != -1)
						{

							mpxTask.TaskCalendar = file.getBaseCalendarByUniqueID(mpxTaskCalendar);

						}
                        mpxTask.TeamStatusPending = new MPPBool(file, false);
						mpxTask.Text1 = "";
						mpxTask.Text2 = "";
						mpxTask.Text3 = "";
						mpxTask.Text4 = "";
						mpxTask.Text5 = "";
						mpxTask.Text6 = "";
						mpxTask.Text7 = "";
						mpxTask.Text8 = "";
						mpxTask.Text9 = "";
						mpxTask.Text10 = "";
						mpxTask.Text11 = "";
						mpxTask.Text12 = "";
						mpxTask.Text13 = "";
						mpxTask.Text14 = "";
						mpxTask.Text15 = "";
						mpxTask.Text16 = "";
						mpxTask.Text17 = "";
						mpxTask.Text18 = "";
						mpxTask.Text19 = "";
						mpxTask.Text20 = "";
						mpxTask.Text21 = "";
						mpxTask.Text22 = "";
						mpxTask.Text23 = "";
						mpxTask.Text24 = "";
						mpxTask.Text25 = "";
						mpxTask.Text26 = "";
						mpxTask.Text27 = "";
						mpxTask.Text28 = "";
						mpxTask.Text29 = "";
						mpxTask.Text30 = "";
						mpxTask.TotalSlack = new MPPDuration(file, GetInt32(m_dr, "TASK_TOTAL_SLACK"), _durationFormat);
						mpxTask.Type = new MPPTaskType(GetInt32(m_dr, "TASK_TYPE"));

						// These are reference assignments: the UniqueID and WBS relation
						// properties point at the same list instances as Predecessors and
						// Successors at this point.
						mpxTask.UniqueIDPredecessors = mpxTask.Predecessors;
						mpxTask.UniqueIDSuccessors = mpxTask.Successors;

						mpxTask.UpdateNeeded = new MPPBool(file, false);
						mpxTask.VAC = new MPPCost(file, GetDouble(m_dr, "TASK_VAC"));
						String pe_wbs_for_task = GetText(m_dr, "TASK_WBS");
						// An empty or null TASK_WBS is stored as null rather than as an empty
						// string.
						mpxTask.WBS = pe_wbs_for_task == "" || pe_wbs_for_task == null || pe_wbs_for_task == string.Empty ? null : pe_wbs_for_task;
						mpxTask.WBSPredecessors = mpxTask.Predecessors;
						mpxTask.WBSSuccessors = mpxTask.Successors;
						mpxTask.Work = new MPPWork(file, GetDouble(m_dr, "TASK_WORK"));


						mpxTask.WorkVariance = mpxTask.Work - mpxTask.BaselineWork;

                        #endregion

                        #region "Campos Numéricos"
                        // Custom number values arrive as rows keyed by NUM_FIELD_ID; each id in
                        // the switch fills one Cost or Number slot, unknown ids are ignored, and
                        // when an id repeats the last row read wins. Slots with no row keep the
                        // value set earlier.
                        m_sSQL = "SELECT * FROM MSP_NUMBER_FIELDS_PROJ_READVIEW WHERE (NUM_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							double value = 0;
							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "NUM_FIELD_ID");
								value = GetDouble(m_dr_new, "NUM_VALUE");

								switch(fieldId)
								{
									case 188743786:
										mpxTask.Cost1 = new MPPCost(file, value);
										break;
									case 188743787:
										mpxTask.Cost2 = new MPPCost(file, value);
										break;
									case 188743788:
										mpxTask.Cost3 = new MPPCost(file, value);
										break;
									case 188743938:
										mpxTask.Cost4 = new MPPCost(file, value);
										break;
									case 188743939:
										mpxTask.Cost5 = new MPPCost(file, value);
										break;
									case 188743940:
										mpxTask.Cost6 = new MPPCost(file, value);
										break;
									case 188743941:
										mpxTask.Cost7 = new MPPCost(file, value);
										break;
									case 188743942:
										mpxTask.Cost8 = new MPPCost(file, value);
										break;
									case 188743943:
										mpxTask.Cost9 = new MPPCost(file, value);
										break;
									case 188743944:
										mpxTask.Cost10 = new MPPCost(file, value);
										break;
									case 188743767:
										mpxTask.Number1 = new MPPNumber(file, value);
										break;
									case 188743768:
										mpxTask.Number2 = new MPPNumber(file, value);
										break;
									case 188743769:
										mpxTask.Number3 = new MPPNumber(file, value);
										break;
									case 188743770:
										mpxTask.Number4 = new MPPNumber(file, value);
										break;
									case 188743771:
										mpxTask.Number5 = new MPPNumber(file, value);
										break;
									case 188743982:
										mpxTask.Number6 = new MPPNumber(file, value);
										break;
									case 188743983:
										mpxTask.Number7 = new MPPNumber(file, value);
										break;
									case 188743984:
										mpxTask.Number8 = new MPPNumber(file, value);
										break;
									case 188743985:
										mpxTask.Number9 = new MPPNumber(file, value);
										break;
									case 188743986:
										mpxTask.Number10 = new MPPNumber(file, value);
										break;
									case 188743987:
										mpxTask.Number11 = new MPPNumber(file, value);
										break;
									case 188743988:
										mpxTask.Number12 = new MPPNumber(file, value);
										break;
									case 188743989:
										mpxTask.Number13 = new MPPNumber(file, value);
										break;
									case 188743990:
										mpxTask.Number14 = new MPPNumber(file, value);
										break;
									case 188743991:
										mpxTask.Number15 = new MPPNumber(file, value);
										break;
									case 188743992:
										mpxTask.Number16 = new MPPNumber(file, value);
										break;
									case 188743993:
										mpxTask.Number17 = new MPPNumber(file, value);
										break;
									case 188743994:
										mpxTask.Number18 = new MPPNumber(file, value);
										break;
									case 188743995:
										mpxTask.Number19 = new MPPNumber(file, value);
										break;
									case 188743996:
										mpxTask.Number20 = new MPPNumber(file, value);
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
                        #endregion

                        #region "Campos De Data"
                        // Date rows fill Date1-10, Start1-10 and Finish1-10 by field id; ids
                        // listed with an empty body are dropped like any unlisted id, and they are
                        // the numbers the text switch maps to Text2-5 and the duration switch maps
                        // to Duration4-10.
                        m_sSQL = "SELECT * FROM MSP_DATE_FIELDS_PROJ_READVIEW WHERE (DATE_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							DateTime value = DateTime.MinValue;
							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "DATE_FIELD_ID");
								value = GetDateTime(m_dr_new, "DATE_VALUE");

								switch(fieldId)
								{
									case 188743945:
										mpxTask.Date1 = new MPPDate(file, value);
										break;
									case 188743946:
										mpxTask.Date2 = new MPPDate(file, value);
										break;
									case 188743947:
										mpxTask.Date3 = new MPPDate(file, value);
										break;
									case 188743948:
										mpxTask.Date4 = new MPPDate(file, value);
										break;
									case 188743949:
										mpxTask.Date5 = new MPPDate(file, value);
										break;
									case 188743950:
										mpxTask.Date6 = new MPPDate(file, value);
										break;
									case 188743951:
										mpxTask.Date7 = new MPPDate(file, value);
										break;
									case 188743952:
										mpxTask.Date8 = new MPPDate(file, value);
										break;
									case 188743953:
										mpxTask.Date9 = new MPPDate(file, value);
										break;
									case 188743954:
										mpxTask.Date10 = new MPPDate(file, value);
										break;
									case 188743733:
										mpxTask.Finish1 = new MPPDate(file, value);
										break;
									case 188743736:
										mpxTask.Finish2 = new MPPDate(file, value);
										break;
									case 188743739:
										mpxTask.Finish3 = new MPPDate(file, value);
										break;
									case 188743742:
										mpxTask.Finish4 = new MPPDate(file, value);
										break;
									case 188743745:
										mpxTask.Finish5 = new MPPDate(file, value);
										break;
									case 188743963:
										mpxTask.Finish6 = new MPPDate(file, value);
										break;
									case 188743965:
										mpxTask.Finish7 = new MPPDate(file, value);
										break;
									case 188743967:
										mpxTask.Finish8 = new MPPDate(file, value);
										break;
									case 188743969:
										mpxTask.Finish9 = new MPPDate(file, value);
										break;
									case 188743971:
										mpxTask.Finish10 = new MPPDate(file, value);
										break;
									case 188743732:
										mpxTask.Start1 = new MPPDate(file, value);
										break;
									case 188743735:
										mpxTask.Start2 = new MPPDate(file, value);
										break;
									case 188743738:
										mpxTask.Start3 = new MPPDate(file, value);
										break;
									case 188743741:
										mpxTask.Start4 = new MPPDate(file, value);
										break;
									case 188743744:
										mpxTask.Start5 = new MPPDate(file, value);
										break;
									case 188743962:
										mpxTask.Start6 = new MPPDate(file, value);
										break;
									case 188743964:
										mpxTask.Start7 = new MPPDate(file, value);
										break;
									case 188743966:
										mpxTask.Start8 = new MPPDate(file, value);
										break;
									case 188743968:
										mpxTask.Start9 = new MPPDate(file, value);
										break;
									case 188743970:
										mpxTask.Start10 = new MPPDate(file, value);
										break;
									case 188743734:
										break;
									case 188743737:
										break;
									case 188743740:
										break;
									case 188743743:
										break;
									case 188743955:
										break;
									case 188743956:
										break;
									case 188743957:
										break;
									case 188743958:
										break;
									case 188743959:
										break;
									case 188743960:
										break;
									case 188743961:
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
                        #endregion

                        #region "Campos Duração"
                        // Each duration row carries its own format, so a custom duration can use a
                        // different format from the task's own duration.
                        m_sSQL = "SELECT * FROM MSP_DURATION_FIELDS_PROJ_READVIEW WHERE (DUR_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							int value = 0;
							int format = 0;
							bool estimated = false;

							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "DUR_FIELD_ID");
								value = GetInt32(m_dr_new, "DUR_VALUE");
								format = GetInt32(m_dr_new, "DUR_FMT");
								// Whether the value counts as estimated is derived from the row's
								// format code by getDurationEstimated, not read from a separate
								// column.
								estimated = getDurationEstimated(format);

								switch(fieldId)
								{
									case 188743783:
										mpxTask.Duration1 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743784:
										mpxTask.Duration2 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743785:
										mpxTask.Duration3 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743955:
										mpxTask.Duration4 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743956:
										mpxTask.Duration5 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743957:
										mpxTask.Duration6 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743958:
										mpxTask.Duration7 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743959:
										mpxTask.Duration8 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743960:
										mpxTask.Duration9 = new MPPDuration(file, value, format, estimated);
										break;
									case 188743961:
										mpxTask.Duration10 = new MPPDuration(file, value, format, estimated);
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
                        #endregion

                        #region "Campos Sinalização"
                        // Flag rows fill Flag1-20 by field id; unknown ids are ignored and flags
                        // without a row keep the false set earlier.
                        m_sSQL = "SELECT * FROM MSP_FLAG_FIELDS_PROJ_READVIEW WHERE (FLAG_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							bool value = false;
							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "FLAG_FIELD_ID");
								value = GetBool(m_dr_new, "FLAG_VALUE");

								switch(fieldId)
								{
									case 188743752:
										mpxTask.Flag1 = new MPPBool(file, value);
										break;
									case 188743753:
										mpxTask.Flag2 = new MPPBool(file, value);
										break;
									case 188743754:
										mpxTask.Flag3 = new MPPBool(file, value);
										break;
									case 188743755:
										mpxTask.Flag4 = new MPPBool(file, value);
										break;
									case 188743756:
										mpxTask.Flag5 = new MPPBool(file, value);
										break;
									case 188743757:
										mpxTask.Flag6 = new MPPBool(file, value);
										break;
									case 188743758:
										mpxTask.Flag7 = new MPPBool(file, value);
										break;
									case 188743759:
										mpxTask.Flag8 = new MPPBool(file, value);
										break;
									case 188743760:
										mpxTask.Flag9 = new MPPBool(file, value);
										break;
									case 188743761:
										mpxTask.Flag10 = new MPPBool(file, value);
										break;
									case 188743972:
										mpxTask.Flag11 = new MPPBool(file, value);
										break;
									case 188743973:
										mpxTask.Flag12 = new MPPBool(file, value);
										break;
									case 188743974:
										mpxTask.Flag13 = new MPPBool(file, value);
										break;
									case 188743975:
										mpxTask.Flag14 = new MPPBool(file, value);
										break;
									case 188743976:
										mpxTask.Flag15 = new MPPBool(file, value);
										break;
									case 188743977:
										mpxTask.Flag16 = new MPPBool(file, value);
										break;
									case 188743978:
										mpxTask.Flag17 = new MPPBool(file, value);
										break;
									case 188743979:
										mpxTask.Flag18 = new MPPBool(file, value);
										break;
									case 188743980:
										mpxTask.Flag19 = new MPPBool(file, value);
										break;
									case 188743981:
										mpxTask.Flag20 = new MPPBool(file, value);
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
						#endregion

						#region "Campos Código Estrutura De Trabalho"
						// Outline code rows are joined to the outline code view on CODE_UID, so
						// the slot receives the code's OC_NAME rather than an id; the accepted
						// field ids go up in steps of two.
						m_sSQL = "SELECT MOCF.*, MOC.OC_NAME FROM (MSP_CODE_FIELDS_PROJ_READVIEW MOCF INNER JOIN MSP_OUTLINE_CODES_PROJ_READVIEW MOC ON MOC.CODE_UID = MOCF.CODE_UID) WHERE (MOCF.CODE_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							string value = "";
							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "CODE_FIELD_ID");
								value = GetText(m_dr_new, "OC_NAME");

								switch(fieldId)
								{
									case 188744096:
										mpxTask.OutlineCode1 = value;
										break;
									case 188744098:
										mpxTask.OutlineCode2 = value;
										break;
									case 188744100:
										mpxTask.OutlineCode3 = value;
										break;
									case 188744102:
										mpxTask.OutlineCode4 = value;
										break;
									case 188744104:
										mpxTask.OutlineCode5 = value;
										break;
									case 188744106:
										mpxTask.OutlineCode6 = value;
										break;
									case 188744108:
										mpxTask.OutlineCode7 = value;
										break;
									case 188744110:
										mpxTask.OutlineCode8 = value;
										break;
									case 188744112:
										mpxTask.OutlineCode9 = value;
										break;
									case 188744114:
										mpxTask.OutlineCode10 = value;
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
                        #endregion

                        #region "Campos De Texto"
                        // Task text rows fill Text1-30 by field id; the empty cases drop the ids
                        // that the date switch maps to Start2-5 and Finish2-5, and any other
                        // unknown id is ignored as well.
                        m_sSQL = "SELECT * FROM MSP_TEXT_FIELDS_PROJ_READVIEW WHERE (TEXT_REF_UID = " + mpxTask.UniqueID + ")";
						m_cmd_new = new OdbcCommand(m_sSQL, m_cnn_new);
						m_dr_new = m_cmd_new.ExecuteReader();
						{
							int fieldId = 0;
							string value = "";
							while(m_dr_new.Read())
							{
								fieldId = GetInt32(m_dr_new, "TEXT_FIELD_ID");
								value = GetText(m_dr_new, "TEXT_VALUE");

								switch(fieldId)
								{
									case 188743731:
										mpxTask.Text1 = value;
										break;
									case 188743734:
										mpxTask.Text2 = value;
										break;
									case 188743737:
										mpxTask.Text3 = value;
										break;
									case 188743740:
										mpxTask.Text4 = value;
										break;
									case 188743743:
										mpxTask.Text5 = value;
										break;
									case 188743746:
										mpxTask.Text6 = value;
										break;
									case 188743747:
										mpxTask.Text7 = value;
										break;
									case 188743748:
										mpxTask.Text8 = value;
										break;
									case 188743749:
										mpxTask.Text9 = value;
										break;
									case 188743750:
										mpxTask.Text10 = value;
										break;
									case 188743997:
										mpxTask.Text11 = value;
										break;
									case 188743998:
										mpxTask.Text12 = value;
										break;
									case 188743999:
										mpxTask.Text13 = value;
										break;
									case 188744000:
										mpxTask.Text14 = value;
										break;
									case 188744001:
										mpxTask.Text15 = value;
										break;
									case 188744002:
										mpxTask.Text16 = value;
										break;
									case 188744003:
										mpxTask.Text17 = value;
										break;
									case 188744004:
										mpxTask.Text18 = value;
										break;
									case 188744005:
										mpxTask.Text19 = value;
										break;
									case 188744006:
										mpxTask.Text20 = value;
										break;
									case 188744007:
										mpxTask.Text21 = value;
										break;
									case 188744008:
										mpxTask.Text22 = value;
										break;
									case 188744009:
										mpxTask.Text23 = value;
										break;
									case 188744010:
										mpxTask.Text24 = value;
										break;
									case 188744011:
										mpxTask.Text25 = value;
										break;
									case 188744012:
										mpxTask.Text26 = value;
										break;
									case 188744013:
										mpxTask.Text27 = value;
										break;
									case 188744014:
										mpxTask.Text28 = value;
										break;
									case 188744015:
										mpxTask.Text29 = value;
										break;
									case 188744016:
										mpxTask.Text30 = value;
										break;
									case 188743735:
										break;
									case 188743736:
										break;
									case 188743738:
										break;
									case 188743739:
										break;
									case 188743741:
										break;
									case 188743742:
										break;
									case 188743744:
										break;
									case 188743745:
										break;
								}
							}
						}
						if(m_dr_new != null) { m_dr_new.Close(); m_dr_new = null; }
						if(m_cmd_new != null) { m_cmd_new.Dispose(); m_cmd_new = null; }
                       #endregion

                        // Project priority and the start-as-soon-as-possible flag come from the
                        // task with UniqueID 0, but only while IsFirst is still true, that is
                        // before any non-blank task has cleared it; a UID 0 row read after that no
                        // longer changes them.
                        if(mpxTask.UniqueID == 0 && file.ProjectHeader.IsFirst == true)
						{
							file.ProjectHeader.Priority = mpxTask.Priority;

							file.ProjectHeader.StartSoon = mpxTask.ConstraintType.Type == ConstraintTypeEnum.AS_SOON_AS_POSSIBLE;
						}

						// Header dates are aggregated from each non-blank task with a non-negative
						// UID: a year before 1980 marks a header date as unset and seeds it from
						// the task, after which starts keep the earliest and finishes the latest
						// value. With tasks read as start day 5 then start day 3, StartDate is
						// seeded to day 5 and then lowered to day 3.
						if(mpxTask.UniqueID >= 0 && !mpxTask.IsNull)
						{
                            file.ProjectHeader.IsFirst = false;
							if(file.ProjectHeader.StartDate.Year < 1980)
							{
								file.ProjectHeader.StartDate = mpxTask.Start.Date;
							}
							if(file.ProjectHeader.FinishDate.Year < 1980)
							{
								file.ProjectHeader.FinishDate = mpxTask.Finish.Date;
							}

							if(mpxTask.Start.Date.Ticks < file.ProjectHeader.StartDate.Ticks)
							{
								file.ProjectHeader.StartDate = mpxTask.Start.Date;
							}
							if(mpxTask.Finish.Date.Ticks > file.ProjectHeader.FinishDate.Ticks)
							{
								file.ProjectHeader.FinishDate = mpxTask.Finish.Date;
							}

							// Actual start is considered only when the task's MPPDate reports
							// itself valid, and the header keeps the earliest valid value.
							if(mpxTask.ActualStart.IsValid())
							{
								if(file.ProjectHeader.ActualStart.Year < 1980)
								{
									file.ProjectHeader.ActualStart = mpxTask.ActualStart.Date;
								}
								if(mpxTask.ActualStart.Date.Ticks < file.ProjectHeader.ActualStart.Ticks)
								{
									file.ProjectHeader.ActualStart = mpxTask.ActualStart.Date;
								}
							}

							// BaselineStart ends as the earliest of the header StartDate and each
							// valid task baseline start: it is seeded from StartDate, pulled down
							// whenever StartDate goes lower, and pulled down by any earlier task
							// baseline.
							if(file.ProjectHeader.BaselineStart.Year < 1980)
							{
								file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
							}

							if(file.ProjectHeader.StartDate.Ticks < file.ProjectHeader.BaselineStart.Ticks)
							{
								file.ProjectHeader.BaselineStart = file.ProjectHeader.StartDate;
							}

							if(mpxTask.BaselineStart.IsValid())
							{
								if(mpxTask.BaselineStart.Date.Ticks < file.ProjectHeader.BaselineStart.Ticks)
								{
									file.ProjectHeader.BaselineStart = mpxTask.BaselineStart.Date;
								}
							}

							// Actual finish keeps the latest valid task value, seeded the first
							// time one is found.
							if(mpxTask.ActualFinish.IsValid())
							{
								if(file.ProjectHeader.ActualFinish.Year < 1980)
								{
									file.ProjectHeader.ActualFinish = mpxTask.ActualFinish.Date;
								}
								if(mpxTask.ActualFinish.Date.Ticks > file.ProjectHeader.ActualFinish.Ticks)
								{
									file.ProjectHeader.ActualFinish = mpxTask.ActualFinish.Date;
								}
							}

							// BaselineFinish mirrors BaselineStart: it ends as the latest of
							// FinishDate and each valid task baseline finish.
							if(file.ProjectHeader.BaselineFinish.Year < 1980)
							{
								file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
							}

							if(file.ProjectHeader.FinishDate.Ticks > file.ProjectHeader.BaselineFinish.Ticks)
							{
								file.ProjectHeader.BaselineFinish = file.ProjectHeader.FinishDate;
							}

							if(mpxTask.BaselineFinish.IsValid())
							{
								if(mpxTask.BaselineFinish.Date.Ticks > file.ProjectHeader.BaselineFinish.Ticks)
								{
									file.ProjectHeader.BaselineFinish = mpxTask.BaselineFinish.Date;
								}
							}
						}
					}
				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }

				// Tasks are put in TaskComparer order and both lookup lists are rebuilt from
				// scratch, sized to the task count; the link and assignment stages below run after
				// this rebuild.
				TaskComparer taskSort = new TaskComparer();
				file.AllTasks.Sort(taskSort);
				file.TasksUniqueIDs = new SortedList(file.AllTasks.Count);
				file.TasksIDs = new SortedList(file.AllTasks.Count);
				int _OutlineLevel = 0;
				Task mpxTask1 = null;

                // Walking backwards inserts the task with the higher index first, so when two
                // tasks share a UniqueID or ID the later one in sorted order owns the lookup
                // entry.
                for (int i = file.AllTasks.Count - 1; i >= 0; i--)
				{
					mpxTask1 = (Task)file.AllTasks[i];

					if(!file.TasksUniqueIDs.ContainsKey(mpxTask1.UniqueID))
					{
						file.TasksUniqueIDs.Add(mpxTask1.UniqueID, mpxTask1);
					}
					if(!file.TasksIDs.ContainsKey(mpxTask1.ID))
					{
						file.TasksIDs.Add(mpxTask1.ID, mpxTask1);
					}
					// Blank tasks take _OutlineLevel, which holds the level of the nearest
					// non-blank task after them in sorted order because the walk runs backwards; a
					// blank at the very end gets 0. For a sorted run of a level-2 task, a blank
					// and a level-3 task, the blank gets level 3.
					if(mpxTask1.IsNull == true)
					{
						mpxTask1.OutlineLevel = _OutlineLevel;

						mpxTask1.Summary = new MPPBool(file, false);
						mpxTask1.Rollup = new MPPBool(file, false);
						mpxTask1.HideBar = new MPPBool(file, false);
						mpxTask1.Critical = new MPPBool(file, false);
						mpxTask1.Milestone = new MPPBool(file, false);
						mpxTask1.Marked = new MPPBool(file, false);

						mpxTask1.Duration = new MPPDuration(file, 0, 0);
						mpxTask1.BaselineDuration = new MPPDuration(file, 0, 0);

						// Blank tasks are parked at the header start date with zero durations, no
						// name, zero cost and every display flag cleared.
						mpxTask1.Finish = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask1.Start = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask1.BaselineFinish = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask1.BaselineStart = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask1.Deadline = new MPPDate(file, DateTime.MinValue);

						mpxTask1.Name = "";
						mpxTask1.Priority = 0;
						mpxTask1.Type = new MPPTaskType(0);
						mpxTask1.Cost = new MPPCost(file, 0);
						mpxTask1.BaselineCost = new MPPCost(file, 0);
					}
					else if(mpxTask1.IsNull == false)
					{
						_OutlineLevel = mpxTask1.OutlineLevel;
					}
				}

				file.RaiseLoadProgressChanged(50);
				#endregion



                #region "Dependencies"
                // Each link row becomes a predecessor relation on the successor task and a
                // matching successor relation on the predecessor task, with the same type and lag.
                // Self links and links whose UIDs do not both resolve to a task are skipped.
                m_sSQL = "SELECT * FROM MSP_LINKS_PROJ_READVIEW";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();
				while(m_dr.Read())
				{
					int linkPred = GetInt32(m_dr, "LINK_PRED_UID");
					int linkSucc = GetInt32(m_dr, "LINK_SUCC_UID");
					if(linkPred != linkSucc)
					{
                        Task predTask = file.getTaskByUniqueID(linkPred);
						Task succTask = file.getTaskByUniqueID(linkSucc);
						if(predTask != null && succTask != null)
						{
							int linkType = GetInt32(m_dr, "LINK_TYPE");

							MPPRelation predRelation = succTask.addPredecessor(predTask, file);
							// LINK_TYPE is cast straight to RelationEnum, so the stored codes are
							// taken as the enum's numeric values.
							predRelation.Type = (RelationEnum)linkType;
							// The lag format keeps the low five bits of LINK_LAG_FMT, as the
							// standard rate format does; the lag is built twice so each side holds
							// its own MPPDuration.
							predRelation.Duration = new MPPDuration(file, GetInt32(m_dr, "LINK_LAG"), GetInt32(m_dr, "LINK_LAG_FMT") & 0x1F);

							MPPRelation succRelation = predTask.addSuccessor(succTask, file);	
							succRelation.Type = (RelationEnum)linkType;
							succRelation.Duration = new MPPDuration(file, GetInt32(m_dr, "LINK_LAG"), GetInt32(m_dr, "LINK_LAG_FMT") & 0x1F);
						}
					}
				}
				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }
				#endregion

				file.RaiseLoadProgressChanged(55);

				#region "Assignments"
				// Assignment rows with a negative ASSN_UID are skipped; rows whose task does not
				// resolve are skipped too and never enter AssignmentsByAssignID, so their
				// timephased rows find nothing later.
				m_sSQL = "SELECT * FROM MSP_ASSIGNMENTS_PROJ_READVIEW";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();

				int AssnUID, TaskUID, ResUID;

				while(m_dr.Read())
				{
					AssnUID = GetInt32(m_dr, "ASSN_UID");
					if(AssnUID >= 0)
					{
						TaskUID = GetInt32(m_dr, "TASK_UID");
						ResUID = GetInt32(m_dr, "RES_UID");

						mpxTask = file.getTaskByUniqueID(TaskUID);
						mpxResource = file.getResourceByUniqueID(ResUID);

                        if(mpxTask != null)
						{
						    ResourceAssignment resAssignment;
						    // With a resolved resource the assignment is linked on both sides; a
						    // WORK resource makes the assignment use the resource's calendar and
						    // any other type uses the project calendar. A row whose resource does
						    // not resolve still yields an assignment on the task, without a
						    // resource and with the project calendar.
						    if(mpxResource != null)
						    {
							resAssignment = mpxTask.addResourceAssignment(mpxResource);
							mpxResource.addResourceAssignment(resAssignment);

							if(mpxResource.Type.ResourceType == MPPResourceTypeEnum.WORK)
							{
								mpxc = mpxResource.ResourceCalendar;
							}
							else
							{
								mpxc = file.GetProjectCalendar();
							}
						    }
						    else
						    {
  							resAssignment = mpxTask.addResourceAssignment();
							mpxc = file.GetProjectCalendar();
						    }

						    resAssignment.AssignmentUniqueID = AssnUID;

						    resAssignment.Cost = new MPPCost(file, GetDouble(m_dr, "ASSN_COST"));
						    resAssignment.ActualCost = new MPPCost(file, GetDouble(m_dr, "ASSN_ACT_COST"));
						    resAssignment.BaselineCost = new MPPCost(file, GetDouble(m_dr, "ASSN_BASE_COST"));

						    // The work values are built with resAssignment.Resource, which is null
						    // for an assignment without a resource.
						    resAssignment.Work = new MPPWork(file, GetDouble(m_dr, "ASSN_WORK"), resAssignment.Resource);
						    resAssignment.ActualWork = new MPPWork(file, GetDouble(m_dr, "ASSN_ACT_WORK"), resAssignment.Resource);
						    resAssignment.BaselineWork = new MPPWork(file, GetDouble(m_dr, "ASSN_BASE_WORK"), resAssignment.Resource);

						    resAssignment.Start = new MPPDate(file, GetDateTime(m_dr, "ASSN_START_DATE"));
						    resAssignment.ActualStart = new MPPDate(file, GetDateTime(m_dr, "ASSN_ACT_START"));
						    resAssignment.BaselineStart = new MPPDate(file, GetDateTime(m_dr, "ASSN_BASE_START"));
						    resAssignment.Finish = new MPPDate(file, GetDateTime(m_dr, "ASSN_FINISH_DATE"));
						    resAssignment.ActualFinish = new MPPDate(file, GetDateTime(m_dr, "ASSN_ACT_FINISH"));
						    resAssignment.BaselineFinish = new MPPDate(file, GetDateTime(m_dr, "ASSN_BASE_FINISH"));

						    // ASSN_UNITS holds a fraction scaled to percent, 0.5 becoming 50; the
						    // peak units take the same value.
						    resAssignment.Units = new MPPPercent(file, GetDecimal(m_dr, "ASSN_UNITS") * 100);
						    resAssignment.AssignmentPeakUnits = resAssignment.Units.Percent;

						    // resumeDate starts empty and is set to the assignment start only when
						    // timephased rows are found for it.
						    resAssignment.resumeDate = DateTime.MinValue;

						    resAssignment.Calendar = mpxc;
						    resAssignment.Created = new MPPDate(file, GetDateTime(m_dr, "ASSN_CREATION_DATE"));
						    resAssignment.WorkContour = new MPPWorkContour(file, GetInt32(m_dr, "ASSN_WORK_CONTOUR"));

						    // When the same ASSN_UID appears twice, both assignments are added to
						    // the task but only the first stays in the map used by the timephased
						    // stage.
						    if(!(file.AssignmentsByAssignID.ContainsKey(AssnUID)))
						    {
							    file.AssignmentsByAssignID.Add(AssnUID, resAssignment);
						    }
						}
					}
				}

				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }
				#endregion

				// These work variables are reused for every timephased bucket of every row.
				double _workPerHour = 0;
				int mpxtpdDuration_Var = 0;
				int tpdedRecordsSize = 0;

				file.RaiseLoadProgressChanged(57);

                #region "Timephased"
                // The reader opened by this query is left for the finally block to close.
                m_sSQL = "SELECT * FROM MSP_TIMEPHASED_DATA_PROJ_READVIEW \r\n\t\t\t\t\t\t where (TD_FIELD_ID = 1 AND TD_CATEGORY = 3)";
				m_cmd = new OdbcCommand(m_sSQL, m_cnn);
				m_dr = m_cmd.ExecuteReader();
				while(m_dr.Read())
				{
					AssnUID = GetInt32(m_dr, "TD_REF_UID");

					if(AssnUID >= 0)
					{
						// Rows are matched to assignments through AssignmentsByAssignID; an
						// assignment without a resource or a task gets no timephased records.
						ResourceAssignment vpdRAssignment = (ResourceAssignment)file.AssignmentsByAssignID[AssnUID];
						if(vpdRAssignment != null && vpdRAssignment.Resource != null && vpdRAssignment.Task != null)
						{
							// Timephased offsets below are measured from the assignment start, and
							// the same start becomes its resume date.
							vpdRAssignment.resumeDate = (DateTime)vpdRAssignment.Start;

							int mpxtpdUnits = GetInt32(m_dr, "TD_UNITS");
							DateTime pj_start = GetDateTime(m_dr, "TD_START");
							DateTime pj_end = GetDateTime(m_dr, "TD_FINISH");
							
							DateTime pj_nextStart = pj_start;

							// A row spans TD_START to TD_FINISH in up to seven buckets held in
							// TD_VALUE1 to TD_VALUE7. Each bucket runs from the current start to
							// AddUnit(TD_UNITS, start), clamped at TD_FINISH, and the walk stops
							// once a bucket end reaches TD_FINISH; if three steps reach it, only
							// TD_VALUE1 to TD_VALUE3 are used.
							for (int pj_number = 1; pj_number < 8; pj_number++) {
								if (pj_nextStart == pj_end) {
									break;
								}
								DateTime pj_nextEnd = AddUnit(mpxtpdUnits, pj_nextStart);
								if (pj_nextEnd > pj_end) {
									pj_nextEnd = pj_end;
								}

								// The stored bucket value is divided by 1000: 480000 becomes 480.
								double pj_value = GetDouble(m_dr, "TD_VALUE" + pj_number.ToString());
								pj_value = pj_value / 1000;
								// The bucket's working time on the assignment calendar, times 60
								// and truncated to an int: a result of 8 becomes 480.
								mpxtpdDuration_Var = (int)(vpdRAssignment.Calendar.GetIntervalDuration(pj_nextStart, pj_nextEnd) * 60);

								// Buckets with no working time are skipped, which also keeps the
								// division below from dividing by zero; buckets whose value is
								// zero are skipped by the next check.
								if (mpxtpdDuration_Var != 0)
								{
									// Work per unit of that scaled time: 480 over 480 gives 1.
									_workPerHour = pj_value / mpxtpdDuration_Var;
									if(_workPerHour != 0)
									{
										// The bucket's start offset from the assignment start on
										// the same scale; the next line turns the length into an
										// end offset, so an offset of 960 plus a length of 480
										// gives 1440.
										tpdedRecordsSize = (int)(vpdRAssignment.Calendar.GetIntervalDuration((DateTime)vpdRAssignment.Start, pj_nextStart) * 60);

										mpxtpdDuration_Var = (mpxtpdDuration_Var + tpdedRecordsSize);

										// The record takes the end offset, the bucket value
										// truncated to an int, the start offset, the rate, and the
										// resource's own calendar when it has one, else the
										// assignment calendar.
										data = new TPD(mpxtpdDuration_Var, (int)pj_value, tpdedRecordsSize, 0, _workPerHour, false, vpdRAssignment.Resource.ResourceCalendar != null ? vpdRAssignment.Resource.ResourceCalendar : vpdRAssignment.Calendar, vpdRAssignment, vpdRAssignment.Resource);
										vpdRAssignment.TPDList.Add(data);

									}
								}
								// The next bucket starts where this one ended, so the buckets tile
								// the row's range without gaps.
								pj_nextStart = pj_nextEnd;
							}
						}
					}
				}
                #endregion

                file.RaiseLoadProgressChanged(60);


				// Subproject marking runs in its own try; any exception inside is swallowed and
				// loading goes on with the remaining steps.
				try
				{
					// Without subproject entries the method returns here: the second sort, the
					// slack and resource-name pass and the summary rename below are then skipped,
					// while the outer finally still closes the connections and runs
					// reprocessTaskData.
					if(file.SubProjectsInfo.Count <= 0)
					{
						return;
					}

					// The task with UniqueID 0 at the head of the sorted list takes the project
					// title as its name.
					if(((Task)file.AllTasks[0]).UniqueID == 0)
					{
						((Task)file.AllTasks[0]).Name = file.ProjectHeader.ProjectTab;
					}

					subprojectInfo = null;

					// Every task is compared with every subproject entry; a match marks the task
					// as an unloaded subproject pointing at the entry's local path, and if several
					// entries match, the last one checked wins.
					for(int i = 0; i < file.AllTasks.Count; i++)
					{
						mpxTask = (Task)file.AllTasks[i];

						foreach(object item in file.SubProjectsInfo.Values)
						{
							subprojectInfo = (SubprojectInfo)item;
							if(subprojectInfo.TaskUniqueId == mpxTask.UniqueID)
							{

								mpxTask.IsSubproject = true;
								mpxTask.IsSubprojectLoaded = false;
								mpxTask.SubprojectFile = subprojectInfo.SubProjectLocalPath;

								mpxTask.SubPrjInfo = subprojectInfo;
							}
						}

					}
				}
				catch
				{
				}

				file.RaiseLoadProgressChanged(65);

				// Second sort and rebuild, with the same rule that the later task in sorted order
				// owns a duplicate key. _OutlineLevel is not reset, so it starts from the value
				// the first pass ended with.
				file.AllTasks.Sort(taskSort);
				file.TasksUniqueIDs = new SortedList(file.AllTasks.Count);
				file.TasksIDs = new SortedList(file.AllTasks.Count);
				for (int i = file.AllTasks.Count - 1; i >= 0; i--)
				{
					mpxTask = (Task)file.AllTasks[i];

					if(!mpxTask.IsNull)
					{
						bool hasNoSuccessors = mpxTask.Successors == null || mpxTask.Successors.Count == 0;
						// A non-blank task with no successors and positive free slack gets the
						// free slack as total slack; otherwise it gets the smaller of start and
						// finish slack, the finish slack on a tie. With the zero slacks set at
						// load, that second branch yields a zero duration.
						mpxTask.TotalSlack = hasNoSuccessors && mpxTask.FreeSlack.Duration > 0 ? mpxTask.FreeSlack : mpxTask.StartSlack.Duration < mpxTask.FinishSlack.Duration ? mpxTask.StartSlack : mpxTask.FinishSlack;
					}

					if(!file.TasksUniqueIDs.ContainsKey(mpxTask.UniqueID))
					{
						file.TasksUniqueIDs.Add(mpxTask.UniqueID, mpxTask);
					}
					if(!file.TasksIDs.ContainsKey(mpxTask.ID))
					{
						file.TasksIDs.Add(mpxTask.ID, mpxTask);
					}
					// Same placeholder values as in the first pass, except that Marked is cleared
					// here and Milestone is left as it is.
					if(mpxTask.IsNull == true)
					{
						mpxTask.OutlineLevel = _OutlineLevel;

						mpxTask.Summary = new MPPBool(file, false);
						mpxTask.Rollup = new MPPBool(file, false);
						mpxTask.HideBar = new MPPBool(file, false);
						mpxTask.Critical = new MPPBool(file, false);

						mpxTask.Duration = new MPPDuration(file, 0, 0);
						mpxTask.BaselineDuration = new MPPDuration(file, 0, 0);

						mpxTask.Finish = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask.Start = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask.BaselineFinish = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask.BaselineStart = new MPPDate(file, file.ProjectHeader.StartDate);
						mpxTask.Deadline = new MPPDate(file, DateTime.MinValue);

						mpxTask.Name = "";
						mpxTask.Priority = 0;
						mpxTask.Type = new MPPTaskType(0);
						mpxTask.Cost = new MPPCost(file, 0);
						mpxTask.BaselineCost = new MPPCost(file, 0);
						mpxTask.Marked = new MPPBool(file, false);
					}
					else if(mpxTask.IsNull == false)
					{
						_OutlineLevel = mpxTask.OutlineLevel;

						string _level = "";
						// Resource names, initials and groups are collected from each assignment
						// that has a resource. A work resource at 100 percent gets an empty level
						// text and at any other value the units text; other resources get the
						// units divided by 100 followed by the material label.
						foreach(ResourceAssignment _resourceAssignment in mpxTask.ResourceAssignments)
						{
							if(_resourceAssignment.Resource != null)
							{
								if(_resourceAssignment.Resource.IsWork() == true)
								{
									_level = _resourceAssignment.Units.Percent == 100 ? "" : _resourceAssignment.Units.ToString();
								}
								else
								{
									_level = (_resourceAssignment.Units.Percent / 100).ToString() + " " + _resourceAssignment.Resource.MaterialLabel;
								}

								mpxTask.ResourceNames.Add(_resourceAssignment.Resource.Name, _level);
								mpxTask.ResourceInitials.Add(_resourceAssignment.Resource.Initials, "");
								mpxTask.ResourceGroup.Add(_resourceAssignment.Resource.Group, "");
							}
						}
					}
				}

				// The name is applied again here only when the header asks for a project summary
				// task and the first sorted task has UniqueID 0.
				if((file.ProjectHeader.ShowProjectSummaryTask == true) && (((Task)file.AllTasks[0]).UniqueID == 0))
				{
					mpxTask = (Task)file.AllTasks[0];
					mpxTask.Name = file.ProjectHeader.ProjectTab;
				}

			}
			catch(Exception ex)
			{
                // Only the message is carried into the new exception, behind a prefix; the
                // original exception is not attached, and the finally block runs before it leaves
                // the method.
                throw new Exception("MSP Central Process: " + ex.Message);
			}
			finally
			{
				// The guarded closes cover a reader and command left open by a stage that threw,
				// and the timephased reader that is closed only here.
				if(m_dr != null) { m_dr.Close(); m_dr = null; }
				if(m_cmd != null) { m_cmd.Dispose(); m_cmd = null; }
				// Both connections are closed here.
				if(m_cnn.State == ConnectionState.Open)
				{
					m_cnn.Close();
					m_cnn.Dispose();
					m_cnn = null;
				}
				if(m_cnn_new != null)
				{
					m_cnn_new.Close();
					m_cnn_new.Dispose();
					m_cnn_new = null;
				}
				// Each session registered at the start is completed with the same id, including 0
				// when its @@SPID query failed.
				GetProjectsAccessCompleted(0, pid_Reader, project.Name);
				GetProjectsAccessCompleted(0, pid_Reader_Closed, project.Name);		

				// reprocessTaskData runs inside finally, so it also runs on a partly loaded file
				// after an exception or after the early return, between the progress reports of 70
				// and 75.
				file.RaiseLoadProgressChanged(70);
				reprocessTaskData(file);
				file.RaiseLoadProgressChanged(75);
			}
		}
	}
}
