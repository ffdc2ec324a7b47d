/*
 * Base for analysis techniques that run against an analysis context. It keeps a property table
 * with two built-in entries, the base data number ("Data #") and the alert settings ("Alerts"),
 * and copies them into cached fields through UpdateCachedProperties whenever the table raises
 * SetValue. Serialize writes the user parameters (PropertyNames) and the internal ones into a
 * single table on save. On load it holds that table in _loaded_properties until
 * SynchronizeProperties copies the matching values back. Reset prepares the context for a new run,
 * Calculate raises OnCalculate, and Alert records the text and sound of the latest alert.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using melretix;
using melretix.Serialization;
using melretix.Windows.Forms;
using melretix.Compilation.References;
using melretix.Compilation.References.Collections;
using melretix.Drawing.Charts.Components;

using talmeZa.Analysis.Parameters;
using talmeZa.Analysis.Parameters.Collections;
using talmeZa.Analysis.Strategies;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Instruments.Collections;
using talmeZa.Messages.Alerts;


namespace talmeZa.Analysis
{
    public abstract class AnalysisTechniqueWithContext : AnalysisTechnique, ICustomSerializable, IConfigurableProperties,
                                                         IOptimizableParameters, IAnalysisTechniqueWithContextModifier,
                                                         IEditableQuickParameters
    {
        #region Fields

        /// <summary>
        /// For internal usage
        /// </summary>
        internal int CurrentBarLimiter;

        /// <summary>
        /// Backing flag for InvalidAnalysisTehcnique; the hang guard sets it to true, and Serialize
        /// saves and restores it.
        /// </summary>
        bool _invalid;
        /// <summary>
        /// Set by a loading Serialize when References reports an invalid reference; nothing in this
        /// class sets it back to false.
        /// </summary>
        protected bool HasInvalidReference;

        /// <summary>
        /// Names of the user parameters; they become the optimizable and quick-edit parameters and
        /// are saved first in Serialize.
        /// </summary>
        protected StringCollection PropertyNames = new StringCollection();
        /// <summary>
        /// Names of the built-in "Data #" and "Alerts" entries; they are saved with the others but
        /// kept out of the optimizable list.
        /// </summary>
        protected StringCollection InternalPropertyNames = new StringCollection();
        protected ReferenceCollection References = new ReferenceCollection();
        /// <summary>
        /// Property table read by a loading Serialize and kept until SynchronizeProperties applies
        /// it and sets it to null.
        /// </summary>
        PropertyTable _loaded_properties;

        /// <summary>
        /// Cached copy of the alerts' TriggerAlertsOnEveryTick flag; it is false when no
        /// AlertProperties object is set.
        /// </summary>
        internal bool GenerateAlertsIntrabar;

        /// <summary>
        /// Text of the latest alert; Reset and ClearCalculationResults set it to null.
        /// </summary>
        protected internal string AlertText;
        private bool _AlertsEnabled = true;

        /// <summary>
        /// Reset sets this back to 1 and passes it on to the context.
        /// </summary>
        public int BarsToCalculate = 1;

        private AnalysisTechniqueContext _context;


        /// <summary>
        /// Backing store of BarsProcessed; Reset zeroes it and AnalysisTechniqueRecalculated
        /// overwrites it.
        /// </summary>
        private int _bars_processed;
        public int CurrentBar;
        public int RealBar;
        public Guid AnalysisClusterGuid = Guid.Empty;

        /// <summary>
        /// Cached value of "Data #"; the AnalysisClusterNumber getter returns this copy, not the
        /// table entry.
        /// </summary>
        int _AnalysisClusterNumber;
        AlertProperties _AlertProperties;
        #endregion

        public abstract PropertyTable Properties { get; }
        public abstract int FirstRightVisibleBar { get; set; }

        public abstract void CreateAnalysisTechniqueContext(AnalysisContext context);

        public abstract void UpdateCachedParameters();


        public virtual bool InvalidAnalysisTehcnique
        {
            get { return _invalid; }
            set
            {
                _invalid = value;
            }
        }

        public bool AlertsEnabled
        {
            get { return _AlertsEnabled; }
            internal set { _AlertsEnabled = value; }
        }

        #region IOptimizable Members

        /// <summary>
        /// Built anew on every read. It holds one OptimizationParameter per name in PropertyNames,
        /// in list order, typed from the matching property spec. The internal "Data #" and "Alerts"
        /// entries therefore never appear.
        /// </summary>
        OptimizationParameterCollection IOptimizableParameters.OptimizableParameters
        {
            get
            {
                OptimizationParameterCollection optimizableParameters = new OptimizationParameterCollection();

                for (int j = 0; j < PropertyNames.Count; j++)
                {
                    optimizableParameters.Add(new OptimizationParameter(this,
                        PropertyNames[j],
                        Properties.Properties[PropertyNames[j]].Type));
                }

                return optimizableParameters;
            }
        }

        #endregion

        public bool HasInvalidReferences()
        {
            return HasInvalidReference;
        }

        public ReferenceCollection GetReferences()
        {
            return References;
        }

        /// <summary>
        /// Properties is abstract and is read by create_properties from this base constructor,
        /// before any derived constructor body runs. A derived class must therefore return a usable
        /// table at that point.
        /// </summary>
        public AnalysisTechniqueWithContext()
        {
            create_properties();
            AlertProperties.OnLoadDefaultSettings();
        }

        /// <summary>
        /// The context is created before the built-in properties are added, so
        /// CreateAnalysisTechniqueContext runs while "Data #" and "Alerts" are still absent.
        /// </summary>
        public AnalysisTechniqueWithContext(AnalysisContext context)
        {
            CreateAnalysisTechniqueContext(context);

            create_properties();
            AlertProperties.OnLoadDefaultSettings();
        }

        /// <summary>
        /// Unlike the other constructors, this one doesn't call
        /// AlertProperties.OnLoadDefaultSettings; the saved alert settings reach the table later
        /// through SynchronizeProperties.
        /// </summary>
        public AnalysisTechniqueWithContext(Serializer serializer)
            : base(serializer)
        {
            create_properties();
        }

        /// <summary>
        /// Creates default analysis properties
        /// </summary>
        private void create_properties()
        {
            // add base analysis cluster index property
            Properties.Properties.Add(new PropertySpec("Data #", typeof(int), "Based On", ""));
            // Validation of the data number is forwarded to the
            // OnValidateAnalysisTechniqueBaseAnalysisCluster subscribers.
            Properties.Properties["Data #"].Validate += ValidateAnalysisTechniqueBaseAnalysisCluster;
            Properties["Data #"] = 1;
            InternalPropertyNames.Add("Data #");

            // add alert properties
            Properties.Properties.Add(new PropertySpec("Alerts", typeof(AlertProperties), "", ""));
            Properties["Alerts"] = new AlertProperties();
            InternalPropertyNames.Add("Alerts");
            Properties.SetValue += Properties_SetValue;

            // Fills the cached fields once, because the two writes above happen before the
            // SetValue handler is attached.
            UpdateCachedProperties();
        }

        private void Properties_SetValue(object sender, PropertySpecEventArgs e)
        {
            UpdateCachedProperties();
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.StartElement("AnalysisTechniqueWithContext");

            base.Serialize(serializer);

            AnalysisClusterGuid = serializer.DataElement<Guid>("AnalysisClusterGuid", AnalysisClusterGuid);

            InvalidAnalysisTehcnique = serializer.DataElement<bool>("InvalidAnalysisTehcnique", InvalidAnalysisTehcnique);

            if (GraphComponent != null)
            {
                GraphComponent.Enabled = serializer.DataElement("Enabled", GraphComponent.Enabled);
            }
            else
            {
                serializer.DataElement("Enabled", InvalidAnalysisTehcnique);
            }

            // On save, a fresh table receives the spec and value of each user parameter and then
            // of each internal one. Entries of Properties that are named in neither list are not
            // written.
            if (serializer.Saving)
            {
                PropertyTable toSave = new PropertyTable();

                for (int i = 0; i < PropertyNames.Count; i++)
                {
                    string propertyName = PropertyNames[i];
                    toSave.Properties.Add(Properties.Properties[propertyName]);
                    toSave[propertyName] = Properties[propertyName];
                }

                for (int i = 0; i < InternalPropertyNames.Count; i++)
                {
                    string propertyName = InternalPropertyNames[i];
                    toSave.Properties.Add(Properties.Properties[propertyName]);
                    toSave[propertyName] = Properties[propertyName];
                }

                serializer.DataElement<PropertyTable>("Properties", toSave);
            }
            else
            {
                // On load, the table is not applied yet; SynchronizeProperties copies its values
                // later.
                _loaded_properties = serializer.DataElement<PropertyTable>("Properties", null);
            }

            serializer.EndElement();

            // This check runs after the element closes; it can only raise the flag and never
            // clears one set earlier.
            if (serializer.Loading)
            {
                if (References.HasInvalidReference)
                {
                    HasInvalidReference = true;
                }
            }
        }

        /// <summary>
        /// Requires that a loading Serialize has set _loaded_properties. A loaded value is copied
        /// only when the current entry is non-null and has the same runtime type, so a saved int is
        /// not applied to a parameter that now holds a double. Unknown or retyped entries keep
        /// their current values, and the loaded table is dropped afterwards.
        /// </summary>
        protected virtual void SynchronizeProperties()
        {
            for (int i = 0; i < _loaded_properties.Properties.Count; i++)
            {
                PropertySpec propertySpec = _loaded_properties.Properties[i];

                if (Properties[propertySpec.Name] != null &&
                    Properties[propertySpec.Name].GetType() == _loaded_properties[propertySpec.Name].GetType())
                {
                    Properties[propertySpec.Name] = _loaded_properties[propertySpec.Name];
                }
            }

            _loaded_properties = null;
        }

        /// <summary>
        /// Raises OnCalculate only when there are subscribers. ReportGraphComponent does its own
        /// calculation first and then calls this method.
        /// </summary>
        public virtual void Calculate()
        {
            if (OnCalculate != null)
            {
                OnCalculate(this, new EventArgs());
            }
        }

        /// <summary>
        /// Without a context, only AlertText is cleared. With one, the cache is refreshed and the
        /// bar counters go back to zero. The limiter becomes the context's real bar count and is
        /// pushed into the context's bar collection, which must be a ReverseReadOnlyBarCollection
        /// or the cast throws.
        /// </summary>
        public virtual void Reset()
        {
            if (Context != null)
            {
                UpdateCachedProperties();

                BarsToCalculate = 1;
                Context.SetBarsToCalculateValue(BarsToCalculate);

                CurrentBar = 0;
                _bars_processed = 0;
                RealBar = 0;

                CurrentBarLimiter = Context.Bars.RealCount;
                ((ReverseReadOnlyBarCollection)Context.Bars).CurrentBarLimiter = CurrentBarLimiter;
            }

            AlertText = null;
        }

        protected void Alert(string alert)
        {
            Alert(alert, null);
        }

        /// <summary>
        /// A non-blank sound file name is trimmed and placed under the sounds folder token: "
        /// alarm.wav " becomes "%SOUNDS_FOLDER%\alarm.wav". A null or whitespace name leaves the
        /// current sound file as it is.
        /// </summary>
        protected void Alert(string alert, string alertSoundFile)
        {
            AlertText = alert;

            if (alertSoundFile != null && alertSoundFile.Trim() != String.Empty)
            {
                _AlertProperties.SoundFile = "%SOUNDS_FOLDER%\\" + alertSoundFile.Trim();
            }
        }

        #region IAnalysiTechnique members

        public virtual AnalysisTechniqueContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        public virtual void Initialize()
        {
        }

        public virtual string ChartBrowserCategory { get { return Category; } }

        #endregion

        /// <summary>
        /// Event that is raised whenever the base analysis cluster number of this analysis technique is validated
        /// </summary>
        public event PropertySpecValidateEventHandler OnValidateAnalysisTechniqueBaseAnalysisCluster;

        /// <summary>
        /// Event raised when strategy calculation is running
        /// </summary>
        public event EventHandler OnCalculate;

        protected int BarsProcessed
        {
            set { _bars_processed = value; }
            get { return _bars_processed; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(Name);
            sb.Append(" (");

            foreach (OptimizationParameter optimizationProperty in ((IOptimizableParameters)this).OptimizableParameters)
            {
                sb.Append(Properties[optimizationProperty.Name].ToString());
            }

            sb.Append(")");

            return base.ToString();
        }

        public void AnalysisTechniqueRecalculated(int barsProcessed)
        {
            BarsProcessed = barsProcessed;
        }

        /// <summary>
        /// Reads the cached copy; the setter writes the table entry and refreshes the cache at
        /// once.
        /// </summary>
        public int AnalysisClusterNumber
        {
            get { return _AnalysisClusterNumber; }
            set
            {
                Properties["Data #"] = value;
                UpdateCachedProperties();
            }
        }

        private void ValidateAnalysisTechniqueBaseAnalysisCluster(object sender, PropertySpecValidateEventArgs e)
        {
            if (OnValidateAnalysisTechniqueBaseAnalysisCluster != null)
            {
                OnValidateAnalysisTechniqueBaseAnalysisCluster(this, e);
            }
        }

        #region IAnalysisTechniqueWithContextModifier Members

        /// <summary>
        /// Only a real change writes the value and raises validation with the old and new values.
        /// Going from 1 to 3 passes (1, 3), while setting 1 again when the value is already 1 does
        /// nothing.
        /// </summary>
        void IAnalysisTechniqueWithContextModifier.SetDataNumber(int dataNumber)
        {
            int oldValue = (int)Properties["Data #"];
            if (dataNumber != oldValue)
            {
                Properties["Data #"] = dataNumber;
                ValidateAnalysisTechniqueBaseAnalysisCluster(this, new PropertySpecValidateEventArgs(oldValue, dataNumber));
            }
        }

        /// <summary>
        /// Writes the data number with SetValue events suspended and restores the previous
        /// suspension state in finally. An outer suspension therefore stays in force, and a throw
        /// cannot leave events switched off. No validation is raised and UpdateCachedProperties is
        /// not called here.
        /// </summary>
        void IAnalysisTechniqueWithContextModifier.SetDataNumberInternal(int dataNumber)
        {
            bool oldSuspended = Properties.SetValueEventSuspended;
            try
            {
                Properties.SetValueEventSuspended = true;
                Properties["Data #"] = dataNumber;
            }
            finally
            {
                Properties.SetValueEventSuspended = oldSuspended;
            }
        }

        #endregion

        /// <summary>
        /// Reads the cached object; the setter stores into the "Alerts" entry and refreshes the
        /// cache.
        /// </summary>
        public AlertProperties AlertProperties
        {
            get { return _AlertProperties; }
            set
            {
                Properties["Alerts"] = value;
                UpdateCachedProperties();
            }
        }

        public virtual void ClearCalculationResults()
        {
            AlertText = null;
        }

        /// <summary>
        /// The "Data #" entry must hold a boxed int, or the unboxing cast throws. A missing or
        /// non-AlertProperties "Alerts" entry turns both alert flags off. AskForIntrabar is
        /// switched off for Strategy instances and on for every other technique.
        /// </summary>
        public virtual void UpdateCachedProperties()
        {
            _AnalysisClusterNumber = (int)Properties["Data #"];
            _AlertProperties = Properties["Alerts"] as AlertProperties;
            AlertsEnabled = _AlertProperties != null && _AlertProperties.EnableAlerts;
            GenerateAlertsIntrabar = _AlertProperties != null && _AlertProperties.TriggerAlertsOnEveryTick;
            if (_AlertProperties != null)
            {
                _AlertProperties.AskForIntrabar = !(this is Strategy);
            }
        }

        #region IEditableQuickParameters Members

        /// <summary>
        /// Quick editing offers the same parameters as optimization, built fresh on each read.
        /// </summary>
        string talmeZa.Analysis.IEditableQuickParameters.Name { get { return Name; } }
        Color talmeZa.Analysis.IEditableQuickParameters.NameColor { get { return Color.White; } }
        OptimizationParameterCollection talmeZa.Analysis.IEditableQuickParameters.QuickEditableParameters
        {
            get { return ((IOptimizableParameters)this).OptimizableParameters; }
        }

        #endregion
    }
}
