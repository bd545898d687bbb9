/*
 * Stores and reads notification, cookie and click records in one SQLite file, ycdata.db, inside
 * the given storage directory. Every public method builds the same connection string from the
 * stored path, opens its own connection, runs its statements and closes the reader and connection
 * in a finally block, so no connection outlives a call and the only shared state is the path and
 * the logger. initialize has to run first on a new directory, because it alone creates the file
 * and the three tables the other methods query. SQLite errors are logged rather than thrown; read
 * methods then return null instead of a list, and write methods just return. saveClickInfo also
 * copies an image into a saved-files directory and trims the click table to a maximum size,
 * deleting the image files of the rows it removes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.IO;

namespace client
{
	/// <summary>
	/// This class wraps an embedded database (SQLite) for creating new databases, reading and saving
	/// notification data. It hides the complexity of sql, queries and connection management to the db.
	/// </summary>
	public class DatabaseManager
	{
		/// <summary>
		/// Full path of the database file, fixed in the constructor and used in every connection
		/// string of this class.
		/// </summary>
		private string dbFilePath;
		private InternalLogger logger;

		public DatabaseManager(String storageDirPath, InternalLogger a_logger)
		{
			logger = a_logger;
			// A forward slash is appended whatever the platform, e.g. a storageDirPath of
			// "C:\data" gives "C:\data/ycdata.db".
			dbFilePath = storageDirPath + "/ycdata.db";
		}

		/// <summary>
		/// Initializes the database. Check whether db file exists, if not create new db and tables
		/// </summary>
		/// <returns>False if db could not be created, true otherwise</returns>
		public bool initialize()
		{
			SQLiteConnection dbConnection = null;
			FileInfo info = new FileInfo(dbFilePath);
			// Tables are created only when the file is absent; if the file already exists the
			// method returns true without opening it or checking its tables.
			if (!(info.Exists))
			{
				try
				{
					// CreateFile makes an empty database file, which the connection below then
					// opens to receive the tables.
					SQLiteConnection.CreateFile(dbFilePath);
					dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
					dbConnection.Open();
				}
				catch (SQLiteException e)
				{
					// Returning false here tells the caller the database could not be created or
					// opened, so no table creation is tried.
					logger.Debug("Could not connect to database " + dbFilePath);
					return false;
				}

				try
				{
					// Each tindex is an INTEGER PRIMARY KEY, which SQLite treats as the row id, so
					// inserting NULL into it makes SQLite assign the next id; the other methods
					// rely on this in their inserts and in deleting by tindex.
					SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS notification (tindex INTEGER PRIMARY KEY, type_id INTEGER NOT NULL, tracker TEXT NOT NULL, date_ms TEXT NOT NULL);", dbConnection);
					cmd.ExecuteNonQuery();

					// expires_ms is the only nullable cookie column; selectCookies leaves the
					// expiry unset when it is NULL.
					cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS cookies (tindex INTEGER PRIMARY KEY, name TEXT NOT NULL, value TEXT NOT NULL, domain TEXT NOT NULL, path TEXT NOT NULL, expires_ms INTEGER);", dbConnection);
					cmd.ExecuteNonQuery();

					// Only click_url is NOT NULL in this table, so saveClickInfo may write NULL
					// for the display url, description and image path.
					cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS click (tindex INTEGER PRIMARY KEY, click_url TEXT NOT NULL, display_url TEXT, description TEXT, image_file_path TEXT);", dbConnection);
					cmd.ExecuteNonQuery();
				}
				catch (SQLiteException e)
				{
					logger.Debug("Exception creating tables", e);
					return false;
				}
				finally
				{
					// Any error from closing is swallowed so it cannot replace the method's result
					// with an exception.
					try
					{
						if (dbConnection != null)
						{
							dbConnection.Close();
							dbConnection = null;
						}
					}
					catch (Exception)
					{
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Save notification record
		/// </summary>
		/// <param name="data">ServiceNotificationData object containing the info we're saving</param>
		public void saveNotificationRecord(ServiceNotificationData data)
		{
			// tindex is given as NULL so SQLite assigns it; the other three values are bound as
			// parameters rather than spliced into the text.
			String sql = "INSERT INTO notification (tindex, type_id, tracker, date_ms) " + "VALUES (NULL, @type_id, @tracker, @date_ms);";
			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(sql, dbConnection);
				// The notification type is stored as its integer value; getAllNotificationRecords
				// maps 1, 2 and 3 back to the three types it knows.
				cmd.Parameters.AddWithValue("@type_id", (int)data.getNotificationType());
				// Concatenating with "" turns the value into a string, and a null tracker becomes
				// an empty string rather than a NULL.
				cmd.Parameters.AddWithValue("@tracker", "" + data.getTracker());
				// The event time is stored as its text form, which getAllNotificationRecords later
				// parses back with DateTime.Parse.
				cmd.Parameters.AddWithValue("@date_ms", "" + data.getEventTime());
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				// The failure is only logged; the caller gets no sign that the record was not
				// saved.
				logger.Debug("Exception saving notification record", e);
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Get all notification records
		/// </summary>
		/// <returns>List of ServiceNotificationData objects</returns>
		public List<ServiceNotificationData> getAllNotificationRecords()
		{
			// An empty table gives an empty list, while a SQLite error gives null, so callers must
			// check for both.
			List<ServiceNotificationData> notificationData = new List<ServiceNotificationData>();
			ServiceNotificationData data = null;
			SQLiteConnection dbConnection = null;
			SQLiteDataReader reader = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand("SELECT tindex, type_id, tracker, date_ms FROM notification;", dbConnection);
				reader = cmd.ExecuteReader();

				while (reader.Read())
				{
					data = new ServiceNotificationData();
					data.setIndex(reader.GetInt32(0));
					// A type_id other than 1, 2 or 3 matches no case, so the object keeps whatever
					// type its constructor gave it.
					switch (reader.GetInt32(1))
					{
						case (1):
							data.setNotificationType(NotificationType.BEACON_NOTIFICATION);
							break;
						case (2):
							data.setNotificationType(NotificationType.CLICK_NOTIFICATION);
							break;
						case(3):
							data.setNotificationType(NotificationType.THIRD_PARTY_TRACKER);
							break;
					}
					data.setTracker(reader.GetString(2));
					// date_ms holds the event time as the text that saveNotificationRecord wrote.
					data.setEventTime(DateTime.Parse(reader.GetString(3)));
					notificationData.Add(data);
				}
			}
			catch (SQLiteException e)
			{
				logger.Debug("Exception getting notification record", e);
				// The finally block still runs after this return, so the reader and connection are
				// closed on the error path too.
				return null;
			}
			finally
			{
				try
				{
					// The reader is closed before its connection, the order used by every read
					// method here.
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception e)
				{
				}
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
			return notificationData;
		}

		/// <summary>
		/// Delete a notification record
		/// </summary>
		/// <param name="data">ServiceNotificationData object that contains the info to delete</param>
		public void deleteNotificationRecord(ServiceNotificationData data)
		{
			// The row is found by the index that getAllNotificationRecords copied from tindex; an
			// index with no row deletes nothing and raises no error.
			String sql = "DELETE FROM notification WHERE tindex = " + (data.getIndex()) + ";";
			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(sql, dbConnection);
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				logger.Debug("Exception deleting notification record", e);
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
		}

		/// <summary>
		/// Delete a cookie record
		/// </summary>
		/// <param name="c">Cookie object containing the info to delete</param>
		public void deleteCookie(Cookie c)
		{
			logger.Debug("Entering deleteCookie");
			StringBuilder buf = new StringBuilder();
			// Deletes by the cookie's index, which selectCookies fills from the first column of
			// each row.
			buf.Append("DELETE FROM cookies WHERE tindex = " + (c.getIndex()) + ";");
			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(buf.ToString(), dbConnection);
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception deleting cookies record", e);
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
		}

		/// <summary>
		/// Insert a cookie record
		/// </summary>
		/// <param name="insertSql">insert statement to perform</param>
		public void insertCookie(string insertSql)
		{
			// The caller supplies the whole statement and it runs as given, with no parameters
			// added here.
			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(insertSql, dbConnection);
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception saving notification record", e);
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
		}

		/// <summary>
		/// Get all cookie records
		/// </summary>
		/// <param name="selectSql">sql select statement to perform</param>
		/// <returns>List of cookie objects</returns>
		public List<Cookie> selectCookies(String selectSql)
		{
			// Columns are read by position, so the caller's statement must return tindex, name,
			// value, domain, path and expires_ms in that order; SELECT * FROM cookies matches the
			// layout made by initialize.
			List<Cookie> cookies = new List<Cookie>();
			SQLiteConnection dbConnection = null;
			SQLiteDataReader reader = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(selectSql, dbConnection);
				reader = cmd.ExecuteReader();

				while (reader.Read())
				{
					Cookie c = new Cookie();
					c.setIndex(reader.GetInt32(0));
					c.setName(reader.GetString(1));
					c.setValue(reader.GetString(2));
					c.setDomain(reader.GetString(3));
					c.setPath(reader.GetString(4));
					// GetValue gives DBNull for a NULL expires_ms, in which case the cookie's
					// expiry is not set.
					object expTime = reader.GetValue(5);
					if(!(expTime is DBNull)) {
						// The stored integer is milliseconds, turned into ticks for DateTime.
						c.setExpires(new DateTime(reader.GetInt64(5) * TimeSpan.TicksPerMillisecond));
					}
					// A failing query returns null from the catch below, not a partial list.
					cookies.Add(c);
				}
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception getting notification record", e);
				return null;
			}
			finally
			{
				try
				{
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception e)
				{
				}
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
			return cookies;
		}

		/// <summary>
		/// Query to get the url of a stored click
		/// </summary>
		/// <param name="info">Information about the stored click</param>
		/// <returns>The url of the click</returns>
		public String getClickUrlForInfo(ClickInfo info)
		{
			SQLiteConnection dbConnection = null;
			SQLiteDataReader reader = null;
			String url = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				// tindex is the primary key, so at most one row comes back for the click id.
				SQLiteCommand cmd = new SQLiteCommand("SELECT click_url FROM click WHERE tindex = " + (info.getClick_id()) + ";", dbConnection);
				reader = cmd.ExecuteReader();

				// Only the first row is read; with no matching row the method returns null, the
				// same value it returns on a SQLite error.
				if (reader.Read() && reader.GetValue(0) != null)
				{
					url = reader.GetValue(0).ToString();
				}
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception getting click url for info", e);
				return null;
			}
			finally
			{
				try
				{
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception e)
				{
				}
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
			return url;
		}

		/// <summary>
		/// Query to delete a stored click record and the associate image created
		/// </summary>
		/// <param name="info">Information about the stored click</param>
		public void deleteClickInfo(ClickInfo info)
		{
			StringBuilder buf = new StringBuilder();
			// Only the row is removed; this method does not touch the image file recorded for it.
			buf.Append("DELETE FROM click WHERE tindex = " + info.getClick_id().ToString() + ";");
			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(buf.ToString(), dbConnection);
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception deleting click record", e);
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
		}

		/// <summary>
		/// Gets all click data stored in the database
		/// </summary>
		/// <returns>List of ClickInfo that contains all the click data stored</returns>
		public List<ClickInfo> getAllClickInfo()
		{
			List<ClickInfo> clicks = new List<ClickInfo>();
			SQLiteConnection dbConnection = null;
			SQLiteDataReader reader = null;
			ClickInfo c = null;

			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				// click_url is not selected, so the returned objects carry no click url;
				// getClickUrlForInfo fetches it later by the click id set here.
				SQLiteCommand cmd = new SQLiteCommand("SELECT tindex, display_url, description, image_file_path FROM click;", dbConnection);
				reader = cmd.ExecuteReader();

				while (reader.Read())
				{
					c = new ClickInfo();
					if (reader.GetValue(0) != null)
					{
						c.setClick_id(Convert.ToInt32(reader.GetValue(0)));
					}
					if (reader.GetValue(1) != null)
					{
						c.setDisplay_url(reader.GetValue(1).ToString());
					}
					if (reader.GetValue(2) != null)
					{
						c.setDescription(reader.GetValue(2).ToString());
					}
					if (reader.GetValue(3) != null)
					{
						c.setImage_file_path(reader.GetValue(3).ToString());
					}
					clicks.Add(c);
				}
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception getting click info records", e);
				return null;
			}
			finally
			{
				try
				{
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception e)
				{
				}
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}
			return clicks;
		}

		/// <summary>
		/// Holds the id and image path of each row chosen for trimming, so the rows can be
		/// collected while the reader is open and deleted afterwards on a new connection.
		/// </summary>
		private class DelData
		{
			private int index;

			public int Index
			{
				get { return this.index; }
				set { this.index = value; }
			}
			private string file_path;

			public string File_path
			{
				get { return this.file_path; }
				set { this.file_path = value; }
			}

			public DelData(int index, string file_path)
			{
				this.index = index;
				this.file_path = file_path;
			}
		}

		/// <summary>
		/// Query to input a click and the associate image data and to delete old records if the maximum number of clicks are reached
		/// </summary>
		/// <param name="info">Data to insert</param>
		/// <param name="max_clicks">The maximum number of clicks to save</param>
		/// <param name="savedFilesPath">Path to the directory that saves the images</param>
		public void saveClickInfo(InternalClickInfo info, int max_clicks, string savedFilesPath)
		{
			// file stays null when there is no image or the copy fails, and the row then gets NULL
			// for image_file_path.
			FileInfo file = null;
			// The extension is taken from the last dot of the path, e.g. "C:/tmp/a.b.png" gives
			// ".png".
			if (info.getImage_file_path() != null)
			{
				// The copy keeps the extension of the source image and is named "img", a new guid and
				// that extension, so each click keeps its own copy.
				String ext = info.getImage_file_path().Substring(info.getImage_file_path().LastIndexOf("."));
				try
				{
					// FileInfo only names the target; format "N" gives the guid as 32 hex digits
					// without hyphens, e.g. "img" + 32 hex digits + ".png".
					file = new FileInfo(savedFilesPath + "/img" + Guid.NewGuid().ToString("N") + ext);
				}
				catch (IOException e)
				{
					logger.Error("Error creating file in saved files directory", e);
					file = null;
				}
			}

			if (file != null)
			{
				try
				{
					FileInfo imageToAdd = new FileInfo(info.getImage_file_path());
					// Overwrite is allowed, so an existing file with the same name would be
					// replaced.
					imageToAdd.CopyTo(file.FullName, true);
				}
				catch (Exception e)
				{
					logger.Error("Error copying file to saved files directory", e);
					// The target is deleted in case part of it was written; the click is still
					// inserted, just without an image path.
					file.Delete();
					file = null;
				}
			}

			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			StringBuilder buf = new StringBuilder();
			// Each of the four values becomes a placeholder or a literal NULL, keeping column
			// order, and only the non-null values are added as parameters; e.g. no description and
			// no image gives "VALUES (NULL, @click_url, @display_url, NULL, NULL);" with two
			// parameters.
			buf.AppendFormat("INSERT INTO click (tindex, click_url, display_url, description, image_file_path) VALUES (NULL, ");
			// click_url is NOT NULL in the table, so a null click url makes the insert fail; the
			// error is logged and the method returns before trimming.
			if (info.getClick_url() != null)
			{
				buf.Append("@click_url, ");
				parameters.Add(new SQLiteParameter("@click_url", info.getClick_url()));
			}
			else
			{
				buf.Append("NULL, ");
			}
			if (info.getDisplay_url() != null)
			{
				buf.Append("@display_url, ");
				parameters.Add(new SQLiteParameter("@display_url", info.getDisplay_url()));
			}
			else
			{
				buf.Append("NULL, ");
			}
			if (info.getDescription() != null)
			{
				buf.Append("@description, ");
				parameters.Add(new SQLiteParameter("@description", info.getDescription()));
			}
			else
			{
				buf.Append("NULL, ");
			}
			if (file != null)
			{
				buf.Append("@image_file_path);");
				parameters.Add(new SQLiteParameter("@image_file_path", file.FullName));
			}
			else
			{
				buf.Append("NULL);");
			}

			// The logged statement shows the placeholders, not the bound values.
			logger.Debug("stmt:'" + buf.ToString() + "'");

			SQLiteConnection dbConnection = null;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand(buf.ToString(), dbConnection);
				cmd.Parameters.AddRange(parameters.ToArray());
				cmd.ExecuteNonQuery();
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception saving click record", e);
				// Returning here skips the count and the trim, so a failed insert never deletes
				// older clicks.
				return;
			}
			finally
			{
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}

			//check how many records there are, if too many, delete from the oldest record until we're back our below the max
			SQLiteDataReader reader = null;
			int count = 0;
			try
			{
				dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
				dbConnection.Open();
				SQLiteCommand cmd = new SQLiteCommand("SELECT COUNT(*) FROM click;", dbConnection);
				reader = cmd.ExecuteReader();
				// COUNT(*) always yields exactly one row, so a single Read is enough.
				reader.Read();
				count = reader.GetInt32(0);

				logger.Debug("counted " + count + " click rows");
			}
			catch (SQLiteException e)
			{
				logger.Error("Exception counting click records", e);
				return;
			}
			finally
			{
				try
				{
					if (reader != null)
					{
						reader.Close();
						reader = null;
					}
				}
				catch (Exception e)
				{
				}
				try
				{
					if (dbConnection != null)
					{
						dbConnection.Close();
						dbConnection = null;
					}
				}
				catch (Exception e)
				{
				}
			}

			// Trimming happens only when the count exceeds max_clicks; e.g. max_clicks 10 and 12
			// rows deletes 2, while 10 rows deletes none.
			if (count > max_clicks)
			{
				//select oldest records to delete

				List<DelData> deleteData = new List<DelData>();

				// With the example above, 12 - 10 gives 2, which becomes the LIMIT of the select
				// below.
				int num_to_delete = count - max_clicks;
				logger.Debug("Deleting " + num_to_delete + " click rows");

				buf = new StringBuilder();
				// ORDER BY 1 sorts on the first selected column, tindex, so the lowest ids,
				// assigned first by SQLite, are picked.
				buf.AppendFormat("SELECT tindex, image_file_path FROM click ORDER BY 1 ASC LIMIT " + num_to_delete + ";");
				try
				{
					dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
					dbConnection.Open();
					SQLiteCommand cmd = new SQLiteCommand(buf.ToString(), dbConnection);
					reader = cmd.ExecuteReader();
					while (reader.Read())
					{
						// id stays 0 if the value is missing.
						int id = 0;
						if (reader.GetValue(0) != null)
						{
							id = Convert.ToInt32(reader.GetValue(0));
						}
						String pathToDelete = null;
						if (reader.GetValue(1) != null)
						{
							pathToDelete = reader.GetValue(1).ToString();
						}

						deleteData.Add(new DelData(id, pathToDelete));
					}
				}
				catch (SQLiteException e)
				{
					logger.Error("Exception getting clicks to be deleted", e);
					return;
				}
				finally
				{
					try
					{
						if (reader != null)
						{
							reader.Close();
							reader = null;
						}
					}
					catch (Exception e)
					{
					}
					try
					{
						if (dbConnection != null)
						{
							dbConnection.Close();
							dbConnection = null;
						}
					}
					catch (Exception e)
					{
					}
				}

				//loop through deleteData on a new connection, after the reader has been closed.
				try
				{
					// The deletes share one connection but run as separate statements with no
					// transaction, so an error midway leaves the earlier rows deleted.
					dbConnection = new SQLiteConnection("Data Source=" + dbFilePath + ";New=False;Version=3");
					dbConnection.Open();
					foreach (DelData data in deleteData)
					{
						SQLiteCommand cmd = new SQLiteCommand("DELETE FROM click WHERE tindex = " + data.Index, dbConnection);
						// status is the number of rows affected, 1 when the row existed and 0
						// otherwise.
						int status = cmd.ExecuteNonQuery();
						logger.Debug("Delete tindex " + data.Index + " from click table got " + status.ToString());
						// The image file is deleted only when the row had a non-empty path, and
						// only after its row is gone.
						if ((data.File_path != null) && (data.File_path != ""))
						{
							FileInfo fileToDelete = new FileInfo(data.File_path);
							fileToDelete.Delete();
						}
					}
				}
				catch (SQLiteException e)
				{
					logger.Error("Exception deleting click records", e);
					return;
				}
				finally
				{
					try
					{
						if (reader != null)
						{
							reader.Close();
							reader = null;
						}
					}
					catch (Exception e)
					{
					}
					try
					{
						if (dbConnection != null)
						{
							dbConnection.Close();
							dbConnection = null;
						}
					}
					catch (Exception e)
					{
					}
				}
			}
		}
	}
}
