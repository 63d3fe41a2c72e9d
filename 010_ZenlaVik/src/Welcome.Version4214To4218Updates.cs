/*
 * Runs numbered database migration steps, 4214 through 4218, as methods of the Welcome class. Each
 * step uses the same pattern: it opens a transaction on mclsAppSettings.Connection, binds a
 * command to it and calls PrepareDatabaseForUpdate. It then runs its statements through
 * ExecuteNonQuery with the protocol writer, commits, and calls ReleaseDatabaseFromUpdate. Step
 * 4214 seeds lookup constants, one privacy relation record and its data-type rows. Steps 4215 to
 * 4217 add columns and a request table. Step 4218 finds the record seeded in 4214 and appends more
 * data types, each through AddPrivacyField.
 */
using System;
using System.Data;
using ZenlaVik.Tables;
namespace ZenlaVik
{
	public partial class Welcome
	{
		/// <summary>
		/// Seeds the privacy module: lookup rows in tblConstants, one tblPrivacy_Relations record,
		/// and then its data-type rows with their recipient links. All statements share one
		/// transaction, so an exception before Commit rolls back every insert made so far.
		/// </summary>
		private void UpdateDatabaseToVersion4214(ZallaFen.ProtocolHandler protocol)
		{
			// Both are declared outside the try so that catch and finally can reach them; null
			// marks an object that was never created.
			IDbTransaction transaction = null;
			IDbCommand cmd = null;
			try
			{
				// The transaction starts before the command exists so the command can be enlisted
				// in it. Every later statement runs in this one transaction, including those in
				// AddPrivacyField, which reuses cmd.
				transaction = mclsAppSettings.Connection.BeginTransaction();
				cmd = mclsAppSettings.Connection.CreateCommand();
				cmd.Transaction = transaction;
				cmd.Connection = mclsAppSettings.Connection;
				// Called only after the command is bound, so any statement it issues through cmd
				// belongs to the same transaction. It is paired with ReleaseDatabaseFromUpdate
				// after the commit.
				PrepareDatabaseForUpdate(cmd);
				//Init tblConstants:
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0001', 'PRIVPERSONGRP', 1, 'Mitarbeiter')";
				// Each constant has a group code and a running Nr, and its ID is the group, an
				// underscore and the Nr padded to four digits. For example, group PRIVDATARCP with
				// Nr 4 gives PRIVDATARCP_0004. AddPrivacyField rebuilds PRIVDATARCP IDs from this
				// pattern, so IDs and Nr values here must keep it.
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0002', 'PRIVPERSONGRP', 2, 'Abteilungsleiter')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0003', 'PRIVPERSONGRP', 3, 'Geschäftsführung')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0004', 'PRIVPERSONGRP', 4, 'Kunden und Lieferanten')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0005', 'PRIVPERSONGRP', 5, 'Ansprechpartner')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVPERSONGRP_0006', 'PRIVPERSONGRP', 6, 'externe Dienstleister')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVCONTRACT_0001', 'PRIVCONTRACT', 1, 'Standardanwendung')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVCONTRACT_0002', 'PRIVCONTRACT', 2, 'Warenwirtschaft')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVCONTRACT_0003', 'PRIVCONTRACT', 3, 'Finanzbuchhaltung')";
				ExecuteNonQuery(cmd, protocol);
				// The PRIVDATARCP rows form the recipient list; the numbers in the recipient
				// arrays passed to AddPrivacyField below become these IDs.
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0001', 'PRIVDATARCP', 1, 'Geschäftsführung / Intern')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0002', 'PRIVDATARCP', 2, 'externe Dienstleister')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0003', 'PRIVDATARCP', 3, 'Kunden und Lieferanten')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0004', 'PRIVDATARCP', 4, 'Buchhaltung')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0005', 'PRIVDATARCP', 5, 'Finanzamt')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDATARCP_0006', 'PRIVDATARCP', 6, 'Personalverrechnung')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDOC_0001', 'PRIVDOC', 1, 'Audit')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDOC_0002', 'PRIVDOC', 2, 'Schulung')";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "INSERT INTO tblConstants (ID, Grouping, Nr, Lettering) VALUES ('PRIVDOC_0003', 'PRIVDOC', 3, 'Datenerfassung')";
				ExecuteNonQuery(cmd, protocol);
				//Init tblPrivacy_Relations:
				Privacy_Relations clsRelation = new Privacy_Relations(mclsAppSettings.Connection, transaction);
				// Both table objects get the same connection and transaction as cmd, so their
				// writes and reads belong to this step's transaction.
				Privacy_DataTypes clsDataTypes = new Privacy_DataTypes(mclsAppSettings.Connection, transaction);
				// Add comes first and Update last; the property assignments in between fill the
				// record that Update writes.
				clsRelation.Add();
				// Ties the seeded record to the company currently set in mclsAppSettings.
				clsRelation.IdCompany = mclsAppSettings.IdCompany;
				clsRelation.ID = 1;
				clsRelation.DescriptionLine1 = "ZenlaVik Warenwirtschaft";
				clsRelation.Version = "1.0";
				clsRelation.TypeOfContract = 2;
				// The texts are stored exactly as written, with Environment.NewLine between
				// paragraphs, so the stored line breaks follow the platform's convention.
				clsRelation.InvolvedPersonsDescription = "Es wird zu folgenden Gruppen zur Erfüllung der Zweckbestimmung aufgeführten personenbezogenen Daten bzw. Datenkategorien erhoben, verarbeitet und genutzt: " + Environment.NewLine + Environment.NewLine + "Kundendaten (insbesondere Kontaktdaten, wie Telefon-, Fax- und E-Mail-Daten, Kontakthistorie sowie weitere Daten die zur Vertragserfüllung notwendig sind) " + Environment.NewLine + "Interessentendaten (insbesondere Kontaktdaten (s.o.) sowie weitere Daten die zur geplanten Vertragsausführung notwendig sind) " + Environment.NewLine + "Beschäftigtendaten Zu Beschäftigten zählen insbesondere: Arbeitnehmer, Auszubildende, Rehabilitanden, Personen, die wegen ihrer wirtschaftlichen Unselbständigkeit als arbeitnehmerähnliche Personen anzusehen sind, Bewerber, Ausgeschiedene und Praktikanten. Verarbeitet werden Vertragsdaten und Leistungsdaten soweit dies für die Entscheidung über die Begründung eines Beschäftigungsverhältnisses oder nach Begründung des Beschäftigungsverhältnisses für dessen Durchführung oder Beendigung erforderlich ist.) Beispiele: Vertrags- und Abrechnungsdaten, Daten zur Personalverwaltung und -steuerung; Arbeitszeiterfassungsdaten sowie Zutrittskontrolldaten; Terminverwaltungsdaten; Daten im Rahmen der Unternehmenskommunikation und IT-Systemnutzung und der hierbei gesetzlich erforderlichen Protokollierung." + Environment.NewLine + "Lieferantendaten: Lieferanten / Dienstleister / Vermittler / Makler / Agenturen (insbesondere Kontaktdaten, wie Telefon-, Fax- und E-Mail-Daten, Kontakt- und Auftragshistorie sowie weitere Daten die zur Vertragserfüllung notwendig sind";
				clsRelation.ReasonText = "Vertrieb, Verkauf sowie Vermittlung von Produkten und Dienstleistungen und aller damit verbundenen Nebengeschäfte." + Environment.NewLine + "Nebenzwecke sind unterstützende Funktionen insbesondere die Personal- und Lieferantenverwaltung. Durchführung der Datenverarbeitung von personenbezogenen Daten für eigene Zwecke sowie im Auftrag von Auftraggebern gemäß den bestehenden Vertragsvereinbarungen.";
				clsRelation.Notice = "Der Zugriff auf die Warenwirtschaft ist nur bestimmten Benutzern möglich. Die Zugänge sind mittels Passwort gesichert. Die Benutzer sind in Bezug auf den Datenschutz geschult und wissen, was bei Anfragen zu tun ist." + Environment.NewLine + "Der Prozess ist klar definiert und die Berechtigungen in der Warenwirtachaft sauber angelegt." + "Auf Datensicherungen der Datenbank hat nur der Administrator Zugriff.";
				// The value 7 matches the seven-year retention period stated in DeleteNotice just
				// below; the number and the text should be changed together.
				clsRelation.TimeForDeleting = 7;
				clsRelation.DeleteNotice = "Gesetzliche Aufbewahrungspflicht von 7 Jahren." + Environment.NewLine + Environment.NewLine + "Die Daten werden in einer minimalen Form erfasst und nach Ablauf der Löschfristen im System anonymisiert." + Environment.NewLine + "Dabei wird die ZenlaVik eigene Funktion der Anonymisierung der Daten verwendet. Alle personenbezogenen Daten werden dabei aus dem System entfernt und die Vorgänge komplett und irreversibel auf einen Standardwert (Max Muster) gesetzt." + Environment.NewLine + "Das System ermittelt dabei alle Referenzen und heibt jedes Dokument (Angebot, Auftrag, Rechnung, Email, Termin,...) auf die neue anonymiserte Adresse um. Somit sind die Umsätze und Vorgänge zwar noch im System, allerdings ist jeder personenbezogene Zusammenhang nicht mehr nachvollziehbar.";
				// The command is written to the protocol before Update runs and DONE only after it
				// returns, so a protocol that ends at COMMAND points to the failing write.
				protocol.WriteLine("COMMAND: " + clsRelation.SqlCommand);
				clsRelation.Update();
				protocol.WriteLine("--> DONE");
				//Init tblPrivacy_DataTypes:
				int IdAutoPrivacy = clsRelation.MaxId;
				// The arguments after the parent id are a person group number, the recipient
				// numbers, the field name, the legal-base text and a description. Here Vorname in
				// group 1 lists recipients 1, 2, 3 and 6, which gives one data-type row and four
				// link rows.
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 2, 3, 6 }, "Vorname", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 2, 3, 6 }, "Nachname", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Strasse", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Postleitzahl", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Ort", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Land", sLegalBase, "");
				// The private contact fields and the picture use sLegalBase2 instead of
				// sLegalBase.
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Telefon privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Handy privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Email privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 3, 6 }, "Funktion", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Bankname", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Bankleitzahl", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "IBAN", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Geburtsdatum", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 6 }, "Sozialversicherungsnummer", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Bild", sLegalBase2, "");

				// Group 4 rows start here. Names such as Strasse and IBAN repeat from group 1 but
				// form separate rows because the group number differs.
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Firmenname 1", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Firmenname 2", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Strasse", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Postleitzahl", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Ort", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Land", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Email", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3 }, "Telefon", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3 }, "Fax", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3 }, "Homepage", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Skonto", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Rabatt", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "UID Nummer", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "Bank", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "IBAN", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3, 4 }, "SWIFT", sLegalBase, "");

				// Every group 5 row lists recipients 1, 2 and 3; the private contact fields and
				// Geburtsdatum use sLegalBase2.
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Vorname", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Nachname", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Telefon privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Handy privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Email privat", sLegalBase2, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Funktion", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Abteilung", sLegalBase, "");
				AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 3 }, "Geburtsdatum", sLegalBase2, "");

				// Errors inside AddPrivacyField are reported there and not passed up, so they
				// never reach this method's catch and do not prevent this commit.
				transaction.Commit();
				ReleaseDatabaseFromUpdate(cmd);
			}
			catch (Exception ex)
			{
				// The transaction is null if BeginTransaction itself threw. In that case there is nothing to
				// roll back.
				if (transaction != null)
				{
					transaction.Rollback();
				}
				// The error is shown through the shared exception handler and not rethrown, so the
				// method returns normally after a failed step.
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				if (cmd != null)
				{
					// Cancel comes before Dispose so that nothing still runs on the command. This
					// block runs on both success and failure.
					cmd.Cancel();
					cmd.Dispose();
					cmd = null;
				}
				if (transaction != null)
				{
					// By this point Commit or Rollback has already settled the outcome; disposing
					// only releases the transaction object.
					transaction.Dispose();
					transaction = null;
				}
			}
		}
		/// <summary>
		/// Inserts one tblPrivacy_DataTypes row and then one tblRelations link per recipient
		/// number, all through the caller's command so that they stay in its transaction. Text
		/// values pass through EscapeSqlLiteral before being placed in quotes; the ids go in as
		/// plain numbers. Exceptions are reported and not rethrown, so the caller simply continues
		/// with its next field.
		/// </summary>
		private void AddPrivacyField(IDbCommand cmd, ZallaFen.ProtocolHandler protocol, Privacy_DataTypes clsDataTypes, int IdAutoPrivacy, int IdPrivacyPerson, int[] IdPrivacyRecipients, string Fieldname, string LegalBase, string Description)
		{
			try
			{
				cmd.CommandText = "INSERT INTO tblPrivacy_DataTypes (IdAutoPrivacy, IdPrivacyPerson, Fieldname, LegalBase, Description) VALUES (" + IdAutoPrivacy.ToString() + ", " + IdPrivacyPerson.ToString() + ", '" + EscapeSqlLiteral(Fieldname) + "', '" + EscapeSqlLiteral(LegalBase) + "', '" + EscapeSqlLiteral(Description) + "')";
				ExecuteNonQuery(cmd, protocol);
				// The new row's id is taken from clsDataTypes.MaxId directly after the insert and
				// used as the SourceId of each link; any insert into that table in between would
				// attach the links to a different row.
				int IdAutoDataType = clsDataTypes.MaxId;
				// An empty recipient array leaves the data-type row in place with no links.
				for (int i = 0; i < IdPrivacyRecipients.Length; i++)
				{
					// Each recipient number is appended to the prefix PRIVDATARCP_000, so 4 gives
					// PRIVDATARCP_0004, the ID seeded in tblConstants. This matches the seeded IDs
					// only for numbers from 1 to 9.
					cmd.CommandText = "INSERT INTO tblRelations (SourceTable, SourceField, SourceId, TargetTable, TargetField, TargetId) VALUES ('tblPrivacy_DataTypes', 'class', '" + IdAutoDataType.ToString() + "', 'tblConstants', 'IdAuto', 'PRIVDATARCP_000" + IdPrivacyRecipients[i].ToString() + "')";
					ExecuteNonQuery(cmd, protocol);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
		}
		/// <summary>
		/// Prepares text for a single-quoted SQL literal by doubling each single quote, so O'Brien
		/// becomes O''Brien. A null value becomes an empty string, so the statement still forms.
		/// </summary>
		private static string EscapeSqlLiteral(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
		/// <summary>
		/// Adds an IsEncrypted flag column with default 0 to both address tables in one
		/// transaction. Failures are rolled back and shown, not rethrown.
		/// </summary>
		private void UpdateDatabaseToVersion4215(ZallaFen.ProtocolHandler protocol)
		{
			IDbTransaction transaction = null;
			IDbCommand cmd = null;
			try
			{
				transaction = mclsAppSettings.Connection.BeginTransaction();
				cmd = mclsAppSettings.Connection.CreateCommand();
				cmd.Transaction = transaction;
				cmd.Connection = mclsAppSettings.Connection;
				PrepareDatabaseForUpdate(cmd);
				cmd.CommandText = "ALTER TABLE tblAdress ADD IsEncrypted BIT DEFAULT 0";
				ExecuteNonQuery(cmd, protocol);
				cmd.CommandText = "ALTER TABLE tblAdress_Contacts ADD IsEncrypted BIT DEFAULT 0";
				ExecuteNonQuery(cmd, protocol);
				transaction.Commit();
				ReleaseDatabaseFromUpdate(cmd);
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
					cmd.Dispose();
					cmd = null;
				}
				if (transaction != null)
				{
					transaction.Dispose();
					transaction = null;
				}
			}
		}
		/// <summary>
		/// Adds ShowPrivacyRequest to tblEmployees and creates tblPrivacy_Request, whose create
		/// statement depends on mclsAppSettings.DatabaseType.
		/// </summary>
		private void UpdateDatabaseToVersion4216(ZallaFen.ProtocolHandler protocol)
		{
			IDbTransaction transaction = null;
			IDbCommand cmd = null;
			try
			{
				transaction = mclsAppSettings.Connection.BeginTransaction();
				cmd = mclsAppSettings.Connection.CreateCommand();
				cmd.Transaction = transaction;
				cmd.Connection = mclsAppSettings.Connection;
				PrepareDatabaseForUpdate(cmd);
				cmd.CommandText = "ALTER TABLE tblEmployees ADD ShowPrivacyRequest BIT DEFAULT 0";
				ExecuteNonQuery(cmd, protocol);
				switch (mclsAppSettings.DatabaseType)
				{
					// These four database types share the IDENTITY form of the auto-numbered key.
					// MySQL needs AUTO_INCREMENT and the InnoDB engine clause, so it has its own
					// case.
					case ZallaFen.DataHandler.SupportedDatabases.Access2003:
					case ZallaFen.DataHandler.SupportedDatabases.Access2007:
					case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
					case ZallaFen.DataHandler.SupportedDatabases.SQLServerCompact:
						cmd.CommandText = "CREATE TABLE tblPrivacy_Request (IdAuto INT IDENTITY PRIMARY KEY,DescriptionLine1 VARCHAR(250) NULL, RequestDate DATETIME NULL, EndDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, IdAdress VARCHAR(15) NULL, IdContact INT DEFAULT NULL, ContactDescription VARCHAR(250) NULL, IsValidRequest BIT DEFAULT 0, IsCompletelyProcessed BIT DEFAULT 0, RequestAnsweredDate DATETIME NULL, LastUser VARCHAR(6) NULL, LastUpdated DATETIME NULL)";
						ExecuteNonQuery(cmd, protocol);
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySQL:
						cmd.CommandText = "CREATE TABLE tblPrivacy_Request (IdAuto INT AUTO_INCREMENT PRIMARY KEY,DescriptionLine1 VARCHAR(250) NULL, RequestDate DATETIME NULL, EndDate DATETIME NULL, IdEmployee VARCHAR(15) NULL, IdAdress VARCHAR(15) NULL, IdContact INT DEFAULT NULL, ContactDescription VARCHAR(250) NULL, IsValidRequest BIT DEFAULT 0, IsCompletelyProcessed BIT DEFAULT 0, RequestAnsweredDate DATETIME NULL, LastUser VARCHAR(6) NULL, LastUpdated DATETIME NULL) ENGINE=InnoDB";
						ExecuteNonQuery(cmd, protocol);
						break;
				}
				// The long-text Notice columns are added by ALTER after the create so that their
				// type can follow the database: Access2003 gets MEMO and every other type gets
				// TEXT.
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access2003)
				{
					cmd.CommandText = "ALTER TABLE tblPrivacy_Request ADD Notice MEMO NULL";
				}
				else
				{
					cmd.CommandText = "ALTER TABLE tblPrivacy_Request ADD Notice TEXT NULL";
				}
				// One ExecuteNonQuery serves both branches, since only the command text differs.
				ExecuteNonQuery(cmd, protocol);
				if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access2003)
				{
					cmd.CommandText = "ALTER TABLE tblPrivacy_Request ADD NoticeInternal MEMO NULL";
				}
				else
				{
					cmd.CommandText = "ALTER TABLE tblPrivacy_Request ADD NoticeInternal TEXT NULL";
				}
				ExecuteNonQuery(cmd, protocol);
				transaction.Commit();
				ReleaseDatabaseFromUpdate(cmd);
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
					cmd.Dispose();
					cmd = null;
				}
				if (transaction != null)
				{
					transaction.Dispose();
					transaction = null;
				}
			}
		}
		/// <summary>
		/// Adds a nullable IdCompany column to tblPrivacy_Request, the table created in step 4216,
		/// so this step depends on that one having run.
		/// </summary>
		private void UpdateDatabaseToVersion4217(ZallaFen.ProtocolHandler protocol)
		{
			IDbTransaction transaction = null;
			IDbCommand cmd = null;
			try
			{
				transaction = mclsAppSettings.Connection.BeginTransaction();
				cmd = mclsAppSettings.Connection.CreateCommand();
				cmd.Transaction = transaction;
				cmd.Connection = mclsAppSettings.Connection;
				PrepareDatabaseForUpdate(cmd);
				cmd.CommandText = "ALTER TABLE tblPrivacy_Request ADD IdCompany INT DEFAULT NULL";
				ExecuteNonQuery(cmd, protocol);
				transaction.Commit();
				ReleaseDatabaseFromUpdate(cmd);
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
					cmd.Dispose();
					cmd = null;
				}
				if (transaction != null)
				{
					transaction.Dispose();
					transaction = null;
				}
			}
		}
		/// <summary>
		/// Appends further data-type rows to the relation record created in step 4214, which it
		/// locates by its DescriptionLine1 text rather than by a fixed id.
		/// </summary>
		private void UpdateDatabaseToVersion4218(ZallaFen.ProtocolHandler protocol)
		{
			IDbTransaction transaction = null;
			IDbCommand cmd = null;
			try
			{
				transaction = mclsAppSettings.Connection.BeginTransaction();
				cmd = mclsAppSettings.Connection.CreateCommand();
				cmd.Transaction = transaction;
				cmd.Connection = mclsAppSettings.Connection;
				PrepareDatabaseForUpdate(cmd);
				Privacy_Relations clsRelation = new Privacy_Relations(mclsAppSettings.Connection, transaction);
				Privacy_DataTypes clsDataTypes = new Privacy_DataTypes(mclsAppSettings.Connection, transaction);
				int IdAutoPrivacy = 0;
				// Each branch fetches at most one IdAuto for that description, using TOP 1 or
				// LIMIT 1 as the database requires. Without an ORDER BY, any one matching record
				// may be returned if several share the text.
				switch (mclsAppSettings.DatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access2003:
					case ZallaFen.DataHandler.SupportedDatabases.Access2007:
					case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
					case ZallaFen.DataHandler.SupportedDatabases.SQLServerCompact:
						cmd.CommandText = "SELECT TOP 1 IdAuto FROM " + clsRelation.Tablename + " WHERE DescriptionLine1 = 'ZenlaVik Warenwirtschaft'";
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySQL:
						cmd.CommandText = "SELECT IdAuto FROM " + clsRelation.Tablename + " WHERE DescriptionLine1 = 'ZenlaVik Warenwirtschaft' LIMIT 1";
						break;
				}
				IdAutoPrivacy = ZallaFen.DataHandler.CInt(cmd.ExecuteScalar());
				// Only a positive id leads to new rows; otherwise no fields are added and the step
				// still commits.
				if (IdAutoPrivacy > 0)
				{
					// Most rows added here carry the description Verweis; only the group 4 Belege
					// and Email rows leave it empty.
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 4, 6 }, "Arbeitszeiten - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 4, 6 }, "Arbeitszeiten - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 3, 4 }, "Belege - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 3, 4 }, "Belege - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 4, 6 }, "Fahrtenbuch - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 4, 6 }, "Fahrtenbuch - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 3 }, "Auskunftsanfrage - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1, 3 }, "Auskunftsanfrage - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Termine - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Termine - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Aktivität - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 1, new int[] { 1 }, "Aktivität - Nachname", sLegalBase, "Verweis");


					// Names carry an area prefix such as Belege - Ort, so they differ from the
					// plain names seeded for the same group in step 4214.
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Firmenname 1", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Firmenname 2", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Strasse", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Postleitzahl", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Ort", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 4 }, "Belege - Land", sLegalBase, "");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1, 2, 3 }, "Email - Emailadresse", sLegalBase, "");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1 }, "Termine - Firmenname 1", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1 }, "Arbeitszeiten - Firmenname 1", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1 }, "Aktivität - Firmenname 1", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1 }, "Geräteverleih - Firmenname 1", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 4, new int[] { 1 }, "Auskunftsanfrage - Firmenname 1", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 4 }, "Belege - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1, 2, 4 }, "Belege - Nachname", sLegalBase, "Verweis");

					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1 }, "Aktivität - Vorname", sLegalBase, "Verweis");
					AddPrivacyField(cmd, protocol, clsDataTypes, IdAutoPrivacy, 5, new int[] { 1 }, "Aktivität - Nachname", sLegalBase, "Verweis");
				}
				transaction.Commit();
				ReleaseDatabaseFromUpdate(cmd);
			}
			catch (Exception ex)
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Show);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Cancel();
					cmd.Dispose();
					cmd = null;
				}
				if (transaction != null)
				{
					transaction.Dispose();
					transaction = null;
				}
			}
		}
	}
}
