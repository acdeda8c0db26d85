/*
 * Keeps a derived class's public properties in sync with an XML settings file. The file has a
 * Settings root holding one element per runtime type name, with one child element per property.
 * Construction runs in a fixed order: the derived class assigns defaults, reflection captures
 * those values, then loadAll overwrites them from the file. Afterwards each change made through
 * set writes just that property back to the file, while the isLoadingSettings flag suppresses
 * those writes during loading and resets. Failures while reading, saving or resetting are mostly
 * caught and logged, and the current values are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NLog;

namespace Lanrilio
{
	public abstract class AppSettingsBase
	{
		protected const string settingsTagName = "Settings";

		readonly string settingsDirectory;
		readonly string settingsFileName;
		readonly string settingsFileNameWithPath;

		/// <summary>
		/// Maps each property name to the value it held right after setDefaultValues; Reset reads
		/// its default from here.
		/// </summary>
		Dictionary<string, object> defaultValues;

		/// <summary>
		/// While true, set only assigns and skips save, so values being loaded from or reset in the
		/// file are not written back to it.
		/// </summary>
		bool isLoadingSettings;

		private static Logger logger = LogManager.GetCurrentClassLogger();

		public AppSettingsBase(string settingsDirectory, string settingsFileName)
		{
			this.settingsDirectory = settingsDirectory; ;
			this.settingsFileName = settingsFileName;
			this.settingsFileNameWithPath = Path.Combine(settingsDirectory, settingsFileName);

			// Order matters: defaults must be assigned before storeDefaultValues snapshots them,
			// and loadAll must come last so values in the file override that snapshot.
			this.setDefaultValues();
			this.storeDefaultValues();
			this.loadAll();
		}

		protected abstract void setDefaultValues();

		/// <summary>
		/// Reassigns defaults and replaces the file with an empty Settings root, so the file no
		/// longer holds values for any settings class that shares it.
		/// </summary>
		public void RestoreDefaultSettings()
		{
			this.setDefaultValues();
			this.createAndSaveNewSettingsFile();
		}

		public void Reset(string name)
		{
			// Setting the flag keeps set, if the property setter goes through it, from writing the
			// default back into the file just before its element is removed.
			this.isLoadingSettings = true;

			try
			{
				logger.Info($"Resetting property '{name ?? "NULL"}' to default.");

				// An unknown or null name fails here, on GetProperty or the dictionary lookup; the
				// catch below logs it and the file is left unchanged.
				this.GetType().GetProperty(name).SetValue(this, this.defaultValues[name]);

				logger.Info($"Deleting property '{name ?? "NULL"}' from file '{this.settingsFileNameWithPath}'.");
				
				var settingsXDocument = XDocument.Load(this.settingsFileNameWithPath);
				var rootXElement = settingsXDocument.Root.Elements().FirstOrDefault(xElement => xElement.Name == this.GetType().Name);

				if (rootXElement == null)
				{
					rootXElement = new XElement(this.GetType().Name);
					settingsXDocument.Element(settingsTagName).Add(rootXElement);
				}

				// If the property has no element in the file, FirstOrDefault yields null and the
				// resulting exception is logged by the catch; the property value has already been
				// reset by then.
				rootXElement.Elements().FirstOrDefault(xElement => xElement.Name == name).Remove();
				settingsXDocument.Save(this.settingsFileNameWithPath);
			}
			catch (Exception e)
			{
				logger.Error(e, $"Could not reset '{name ?? "NULL"}'.");
			}

			finally
			{
				this.isLoadingSettings = false;
			}
		}

		/// <summary>
		/// Assigns through the ref so a property setter can pass its backing field; outside
		/// loading, the new value is then persisted at once, with one file read and one write per
		/// call.
		/// </summary>
		protected void set<T>(string name, ref T target, T value)
		{
			logger.Info($"Setting property '{name ?? "NULL"}' to value {value?.ToString() ?? "NULL"}.");

			target = value;

			if (!this.isLoadingSettings)
				this.save(name);
		}

		protected void loadAll()
		{
			this.isLoadingSettings = true;
			var xDocument = default(XDocument);

			if (this.settingsFileNameWithPath != null
				&& File.Exists(this.settingsFileNameWithPath))
			{
				logger.Info($"Loading settings from '{this.settingsFileNameWithPath ?? "NULL"}'...");
				try
				{
					xDocument = XDocument.Load(this.settingsFileNameWithPath);
				}
				catch (Exception e)
				{
					logger.Error(e, $"Could not load settings file '{this.settingsFileNameWithPath ?? "NULL"}', falling back to default values.");
					// A file that cannot be parsed is replaced by a fresh empty one, discarding
					// whatever it held.
					xDocument = this.createAndSaveNewSettingsFile();
				}
			}

			else
			{
				logger.Info($"Settings file '{this.settingsFileNameWithPath ?? "NULL"}' does not exist.");
				xDocument = this.createAndSaveNewSettingsFile();
			}

			// Only the element named after the runtime type is read, so several settings classes
			// can share one file; a fresh file has no such element and the defaults stay.
			var rootXElement = xDocument.Element(settingsTagName).Elements().FirstOrDefault(xElement => xElement.Name == this.GetType().Name);

			if (rootXElement == null)
			{
				logger.Warn($"No root element for settings {this.GetType().Name ?? "NULL"} found in settings file. Skipping loading.");
				this.isLoadingSettings = false;
				return;
			}

			var propertyInfos = this.GetType().GetProperties();

			foreach (var property in propertyInfos)
			{
				logger.Info($"Looking for setting for property'{property?.Name ?? "NULL"}'.");
				try
				{
					var element = rootXElement.Elements().FirstOrDefault(xe => xe.Name == property.Name);

					if (element != null)
					{
						// Enum properties are detected from the runtime type of the current value
						// and parsed by member name from the element text.
						if (property.GetValue(this) is Enum)
						{

							property.SetValue(this, Convert.ChangeType(Enum.Parse(property.GetValue(this).GetType(), element.Value), property.GetValue(this).GetType()));
						}
						else
						{
							// Other properties are converted from the element text with
							// Convert.ChangeType, e.g. "42" for an int property becomes 42; text
							// that fails to convert is logged below and the earlier value is kept.
							property.SetValue(this, Convert.ChangeType(element.Value, property.PropertyType));
						}

						logger.Info($"Property'{property?.Name ?? "NULL"}' set to '{property.GetValue(this)?.ToString() ?? "NULL"}'.");
					}

				}
				catch (Exception e)
				{
					logger.Error(e, $"Could not retrieve setting for '{property?.Name ?? "NULL"}'. Implicit fallback to default value.");
				}
			}

			logger.Info($"Finished loading settings from {this.settingsFileNameWithPath ?? "NULL"}.");
			this.isLoadingSettings = false;
		}

		protected void save(string name)
		{
			logger.Info($"Saving property '{name ?? "NULL"}' to file {this.settingsFileNameWithPath ?? "NULL"}.");
			try
			{
				var settingsXDocument = XDocument.Load(this.settingsFileNameWithPath);
				// Missing type and property elements are created on demand, so the first save
				// after a fresh file builds the path Settings, then the type name, then the
				// property name.
				var rootXElement = settingsXDocument.Root.Elements().FirstOrDefault(xElement => xElement.Name == this.GetType().Name);

				if (rootXElement == null)
				{
					rootXElement = new XElement(this.GetType().Name);
					settingsXDocument.Element(settingsTagName).Add(rootXElement);
				}
				var element = rootXElement.Elements().FirstOrDefault(xElement => xElement.Name == name);

				if (element == null)
				{
					element = new XElement(name);
					rootXElement.Add(element);
				}

				// The current value is read back by reflection and written as element text, which
				// loadAll later turns back into a value with ChangeType or Enum.Parse.
				element.SetValue(this.GetType().GetProperty(name).GetValue(this));
				settingsXDocument.Save(this.settingsFileNameWithPath);
			}
			catch (Exception e)
			{
				logger.Error(e, $"Unable to save property '{name ?? "NULL"}' to file {this.settingsFileNameWithPath ?? "NULL"}.");
			}
		}

		protected XDocument createAndSaveNewSettingsFile()
		{
			var xDocument = new XDocument(
				new XElement(settingsTagName, string.Empty));

			try
			{
				logger.Info($"Saving new settings file to '{this.settingsFileNameWithPath ?? "NULL"}'...");

				if (!Directory.Exists(this.settingsDirectory))
					Directory.CreateDirectory(this.settingsDirectory);

				xDocument.Save(this.settingsFileNameWithPath);
			}

			catch (Exception e)
			{
				logger.Error(e, $"Could not save a new settings file to '{this.settingsFileNameWithPath ?? "NULL"}'. Settings are not saved!");
			}

			// The in-memory document is returned even when saving failed, so loadAll can go on and
			// keep the defaults.
			return xDocument;
		}

		/// <summary>
		/// Reads every public instance property through its getter, including those declared by the
		/// derived class.
		/// </summary>
		void storeDefaultValues()
		{
			this.defaultValues = new Dictionary<string, object>();

			var properties = this.GetType().GetProperties();
			foreach (var property in properties)
			{
				this.defaultValues.Add(property.Name, property.GetValue(this));
			}
		}
	}
}
