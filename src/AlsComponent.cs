/*
 * Models the autosampler as one GC component by holding three contract objects: the fixed hardware
 * configuration, the variable configuration and the sampler method. ImportFromContract fills them
 * and ExportToContract assigns them back. ApplyConsumables copies a loaded syringe's volume into
 * the variable configuration. Every report path reads that volume to turn the method's
 * percentage-of-syringe values into microliters. Each report exists twice, as
 * SectionType/ParameterType trees (the X methods, which GetAuditTrail also compares) and as
 * formatted text, so the two forms must change together. Static helpers answer tower and tray
 * questions, driver items are read and written by a three-part id, and CheckConsistency counts
 * method-versus-instrument differences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using Agilent.Analytical.AgGCDB;
using Agilent.Analytical.UIShared;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GCModel.Reporting;
using Agilent.Analytical.GC7890.GCModel.AuditTrail;

namespace Agilent.Analytical.GC7890.GCModel
{
    /// <summary>
    /// Derives from GCComponent and overrides its contract import/export, reporting, audit-trail
    /// and editor members. theGC, m_theGC and InstallableLimit, used below, are not declared here
    /// and come from that base.
    /// </summary>
    public class AlsComponent : GCComponent
    {
        /// <summary>
        /// Static, so it is shared by every instance. CheckConsistency writes its Information-level
        /// mismatch messages to this source.
        /// </summary>
        public static TraceSource tsGC = new TraceSource("GC7890:", SourceLevels.Verbose);

        /// <summary>
        /// Fixed hardware configuration: which controller, injectors and tray exist, with their
        /// models, firmware and capabilities. After ImportFromContract returns it is never null,
        /// because a missing one is replaced there.
        /// </summary>
        protected ALSInfo m_alsConfig;
        /// <summary>
        /// Variable configuration: per-injector syringe volume and solvent mode, plus the tray's
        /// barcode reader, chiller and Peltier settings. ApplyConsumables and SetDriverItem change
        /// this object in place.
        /// </summary>
        protected ALSVariableInfo m_alsVarConfig;
        /// <summary>
        /// Sampler section of the method. It stays null until a method is imported, and while it is
        /// null the method reports return null or the no-injectors text.
        /// </summary>
        protected ALSControl m_alsMethod;

        public static double SYRINGE_VOLUME_RANGE_MIN
        {
            get
            {
                // Read from WSMetadata on every access; nothing is cached in this class.
                return WSMetadata.Extensions.ALS.SyringVolumeMinimum;
            }
        }

        /// <summary>
        /// Model strings compared against ALSInjectorInfo.Model and ALSTrayInfo.Model using exact,
        /// case-sensitive string equality. IsSpotTower accepts the first two, HasRoverTray accepts
        /// ROVER_TRAY or WORKBENCH_TRAY, and WashGroupAllowed checks OTHER_TOWER.
        /// </summary>
        public static readonly string SPOT_TOWER = "G4513A";
        public static readonly string FRACTAL_TOWER = "G4567A";
        public static readonly string OTHER_TOWER = "G2913A";
        public static readonly string ROVER_TRAY = "G4514A";
        public static readonly string WORKBENCH_TRAY = "G8130A";

        /// <summary>
        /// Apply the consumable objects to the applicable parts of the model
        /// </summary>
        /// <param name="liners"></param>
        /// <param name="syringes"></param>
        /// <param name="columns"></param>
        public override void ApplyConsumables(Agilent.Analytical.AgGCDB.Liner[] liners, Agilent.Analytical.AgGCDB.Syringe[] syringes, Agilent.Analytical.WS7890.Client.GC_ColumnInfo[] columns)
        {
            // Index 0 is the front position and index 1 the back, so the array needs at least two
            // entries. The syringe reference is replaced even when the check below fails. An entry
            // with Id 0 or no volume therefore still becomes FrontSyringe, while the variable
            // configuration keeps its previous volume.
            FrontSyringe = syringes[0];
            // Only a syringe with a positive Id and a positive volume overrides the configured
            // size. For example, Id 12 with Volume 5 sets the front SyringeVolume to 5 and marks
            // it specified.
            if (FrontSyringe != null && FrontSyringe.Id > 0 && FrontSyringe.Volume > 0)
            {
                AlsVariableConfiguration.FrontInjector.SyringeVolume = FrontSyringe.Volume;
                // The Specified flag is set together with the value. SyringeVolume() ignores the
                // number while the flag is false and uses 10 instead, so without this line the new
                // volume would be invisible to uLSampleVolume and GetDriverItem.
                AlsVariableConfiguration.FrontInjector.SyringeVolumeSpecified = true;
            }
            // Same rule for the back position, taken from index 1.
            BackSyringe = syringes[1];
            if (BackSyringe != null && BackSyringe.Id > 0 && BackSyringe.Volume > 0)
            {
                AlsVariableConfiguration.BackInjector.SyringeVolume = BackSyringe.Volume;
                AlsVariableConfiguration.BackInjector.SyringeVolumeSpecified = true;
            }
        }

        /// <summary>
        /// The syringe that is loaded on the front.  Volume is used by the model, but Part Number is also stored for reporting
        /// and to ensure consumables are loaded, if the user has chosen that option.
        /// </summary>
        public Agilent.Analytical.AgGCDB.Syringe FrontSyringe { get; set; }

        /// <summary>
        /// The syringe that is loaded on the back.  Volume is used by the model, but Part Number is also stored for reporting
        /// and to ensure consumables are loaded, if the user has chosen that option.
        /// </summary>
        public Agilent.Analytical.AgGCDB.Syringe BackSyringe { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected AlsComponent()
        {
            // Start with empty Syringe objects so that the null checks on FrontSyringe and
            // BackSyringe pass. The (id, name) constructor below does not do this.
            FrontSyringe = new Agilent.Analytical.AgGCDB.Syringe();
            BackSyringe = new Agilent.Analytical.AgGCDB.Syringe();
        }

        /// <summary>
        /// Leaves FrontSyringe and BackSyringe null until ApplyConsumables assigns them. Meanwhile
        /// IsGCSyringeUnlocked reports true for both, and the configuration reports skip their
        /// syringe rows.
        /// </summary>
        public AlsComponent(int id, string name)
            : base(id, name)
        {
        }

        /// <summary>
        /// Exposes the live fixed configuration object without copying or validating it. Setting it
        /// changes what every instance Has…/Is… query and every report reads.
        /// </summary>
        public ALSInfo AlsConfiguration
        {
            get
            {
                return m_alsConfig;
            }
            set
            {
                m_alsConfig = value;
            }
        }

        /// <summary>
        /// Returns the same object that ApplyConsumables and SetDriverItem modify, so edits made
        /// through it appear directly in the reports.
        /// </summary>
        public ALSVariableInfo AlsVariableConfiguration
        {
            get
            {
                return m_alsVarConfig;
            }
            set
            {
                m_alsVarConfig = value;
            }
        }

        /// <summary>
        /// Holds percentages and raw counts that the report methods scale by the injector's syringe
        /// volume before display.
        /// </summary>
        public ALSControl AlsMethod
        {
            get
            {
                return m_alsMethod;
            }
            set
            {
                m_alsMethod = value;
            }
        }

        /// <summary>
        /// Assembly file and control type that together name this component's method editor. Both
        /// are plain strings, so renaming the editor needs a matching change here and the compiler
        /// will not catch a mismatch.
        /// </summary>
        public override string EditorAssembly
        {
            get { return "AgGC7890AlsME.dll"; }
        }
        public override string EditorControl
        {
            get { return "Agilent.Analytical.GC7890.Als.AlsMethodEditorControl"; }
        }

        /// <summary>
        /// Return the ALSInfo section of the received ContextualMethod, assuming it's there,
        /// without creating it. We can't use the AlsConfiguration property when we start driving
        /// drawers and GCs on the same CDS computer, because the AutoSamplerComponents are sorted
        /// into two groups; without this we would be sending ALS info to remote GCs.
        /// </summary>
        /// <param name="context">The method we will query, must not be null</param>
        /// <returns>the ALS configuration for the method, might be null</returns>
        public static ALSInfo FixedAlsConfig(GCContextualMethod context)
        {
            // Each link of context.configuration.GCConfiguration.Fixed is tested in turn, so a
            // partly filled context, or a null one, yields null instead of an exception. Every
            // static overload taking a context relies on this and turns that null into false.
            if (context == null || context.configuration == null || context.configuration.GCConfiguration == null || context.configuration.GCConfiguration.Fixed == null)
            {
                return null;
            }
            // The ALS member may itself be null, for example when the GC has no sampler in its
            // configuration.
            return context.configuration.GCConfiguration.Fixed.ALS;
        }
        #region Query methods for various ALS configurations
        /// <summary>
        /// Is there a rover tray
        /// </summary>
        public bool HasRoverTray()
        {
            // Asks the static question of this component's own fixed configuration.
            return HasRoverTray(this.m_alsConfig);
        }
        /// <summary>
        /// Return true if it's a Rover tray
        /// </summary>
        /// <param name="cfg">the method to check, must not be null</param>
        /// <returns>True if a Rover tray specified by the method</returns>
        public static bool HasRoverTray(ALSInfo cfg)
        {
            // A configuration with no tray object counts the same as one without a rover tray.
            if (cfg == null || cfg.Tray == null)
            {
                return false;
            }
            // Present is tested first, so Model is only read for a present tray. Both the rover
            // and the workbench models count; for example, a present tray whose Model equals
            // WORKBENCH_TRAY returns true.
            return cfg.Tray.Present && (cfg.Tray.Model.Equals(ROVER_TRAY) || cfg.Tray.Model.Equals(WORKBENCH_TRAY));
        }
        /// <summary>
        /// Return true if the received ContextualMethod has a Rover tray.
        /// </summary>
        /// <param name="context">The method we will query, must not be null</param>
        /// <returns>True if this context has a Rover tray</returns>
        public static bool HasRoverTray(GCContextualMethod context)
        {
            // A null from FixedAlsConfig makes this false.
            return HasRoverTray(FixedAlsConfig(context));
        }
        /// <summary>
        /// true if there is a Spot tower present at the FrontInjector position
        /// </summary>
        /// <returns></returns>
        public bool HasSpotFrontTower()
        {
            // Uses this component's configuration; the static form below holds the rule.
            return HasSpotFrontTower(this.m_alsConfig);
        }
        /// <summary>
        /// true if the received method has a Spot tower on the FrontInjector
        /// </summary>
        public static bool HasSpotFrontTower(ALSInfo cfg)
        {
            // The null guard covers a missing configuration, and IsSpotTower itself covers a
            // missing injector.
            return cfg != null && IsSpotTower(cfg.FrontInjector);
        }
        /// <summary>
        /// true if the received method has a Spot tower on the FrontInjector
        /// </summary>
        public static bool HasSpotFrontTower(GCContextualMethod context)
        {
            // A null from FixedAlsConfig makes this false.
            return HasSpotFrontTower(FixedAlsConfig(context));
        }
        /// <summary>
        /// true if there is a Spot tower present at the BackInjector position
        /// </summary>
        /// <returns></returns>
        public bool HasSpotBackTower()
        {
            // Back-position counterpart of HasSpotFrontTower.
            return HasSpotBackTower(this.m_alsConfig);
        }
        /// <summary>
        /// true if the received method has a Spot tower on the BackInjector
        /// </summary>
        public static bool HasSpotBackTower(ALSInfo cfg)
        {
            // Same rule as the front, applied to BackInjector.
            return cfg != null && IsSpotTower(cfg.BackInjector);
        }
        /// <summary>
        /// true if the received method has a Spot tower on the BackInjector
        /// </summary>
        public static bool HasSpotBackTower(GCContextualMethod context)
        {
            // A null from FixedAlsConfig makes this false.
            return HasSpotBackTower(FixedAlsConfig(context));
        }
        /// <summary>
        /// true if the received tower config is a Spot or Fractal tower
        /// </summary>
        public static bool IsSpotTower(ALSInjectorInfo injCfg)
        {
            // A missing injector object is treated as no tower.
            if (injCfg == null)
            {
                return false;
            }
            // A Fractal tower counts as a Spot tower for every caller: the Has…Tower queries,
            // WashGroupAllowed and, through them, the extended injection-mode rows of the injector
            // reports. Present is checked before Model is read.
            return injCfg.Present && (injCfg.Model.Equals(SPOT_TOWER) || injCfg.Model.Equals(FRACTAL_TOWER));
        }
        /// <summary>
        /// A syringe is considered to be installed only if the Id is non-null and the PartNumber is defined
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsGCSyringeUnlocked(int position)
        {
            // Position 0 selects the front syringe; any other value, not only 1, selects the back.
            return position == 0 ? IsGCSyringeUnlocked(this.FrontSyringe) : IsGCSyringeUnlocked(this.BackSyringe);
        }
        public static bool IsGCSyringeUnlocked(Syringe syringe)
        {
            // True means there is no usable syringe record: null, a non-positive Id, or an empty
            // part number. A syringe with Id 7 but an empty PartNumber still counts as unlocked.
            return syringe == null || syringe.Id <= 0 || string.IsNullOrEmpty(syringe.PartNumber);
        }
        /// <summary>
        /// We're going to share a lot of code with BCR washes, so let's try to make sure it is consistent.  
        /// Separate out the logic that determines if a "BCR Wash Sequence Group" is to be included in the report
        /// </summary>
        /// <param name="cfgTower"></param>
        /// <returns></returns>
        public static bool WashGroupAllowed(ALSInjectorInfo cfgTower)
        {
            // cfgTower must not be null, because Model is read before IsSpotTower's own null
            // check. The first case is an OTHER_TOWER model whose turret holds exactly one sample,
            // and it does not test Present. The second case is a present Spot or Fractal tower
            // marked CompatibleWithTray.
            return (cfgTower.Model == OTHER_TOWER && cfgTower.TurretMaxSamples == 1) ||
                (IsSpotTower(cfgTower) && cfgTower.CompatibleWithTray);
        }

        #endregion
        #region Import and Export
        /// <summary>
        /// Export configuration
        /// </summary>
        /// <param name="config"></param>
        public override void ExportToContract(GC_Configuration config)
        {
            // A null config is ignored, but config.Fixed and config.Variable must already exist
            // because they are written without checks.
            if (config != null)
            {
                // The stored objects are assigned themselves, so later edits to either side are
                // shared.
                config.Fixed.ALS = m_alsConfig;
                config.Variable.ALS = m_alsVarConfig;
            }
        }
        /// <summary>
        /// Export method
        /// </summary>
        /// <param name="method"></param>
        public override void ExportToContract(Method method)
        {
            if (method != null)
            {
                // Returns the same sampler object that was imported or edited through AlsMethod.
                method.Sampler = m_alsMethod;
            }
        }
        /// <summary>
        /// Import configuration
        /// </summary>
        /// <param name="config"></param>
        public override void ImportFromContract(GC_Configuration config)
        {
            // A null config leaves both fields as they were, and the defaults below then fill them
            // if still empty.
            if (config != null)
            {
                // Either section may be absent from the contract; the null tests below handle
                // that.
                m_alsConfig = config.Fixed.ALS;
                m_alsVarConfig = config.Variable.ALS;
            }

            // if running simulator, fake an ALS.
            if (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.SO))
            {
                // simulator, only one ALS per GC
                this.InstallableLimit = 1;
            }

            // From here on both configuration fields are non-null, which the report and
            // driver-item methods rely on.
            if (m_alsConfig == null)
            {
                m_alsConfig = new ALSInfo();
            }
            if (m_alsVarConfig == null)
            {
                m_alsVarConfig = new ALSVariableInfo();
            }

            // SIMULATOR OVERRIDE
            if (m_alsConfig.Tray != null || m_alsConfig.FrontInjector != null || m_alsConfig.BackInjector != null)
            {
                // we have the tower config, skip
                return;
            }
            // Reached whenever the fixed configuration has no tray and no injector objects at all.
            // The model check above only sets InstallableLimit and does not guard this block. The
            // controller strings and the 42 tray positions are fixed values for this generated
            // configuration.
            ALSInfo simConfig = new ALSInfo();
            simConfig.Controller = new ALSControllerInfo();
            simConfig.Controller.Model = "AlsControllerModel";
            simConfig.Controller.FirmwareRev = "AlsControllerVer";
            simConfig.Controller.ManufacturingID = "Man42";

            // Injector 0 is front and 1 is back, matching the position numbering used throughout
            // this class. Their contents come from GasChromatograph.MakeAlsInjector.
            simConfig.FrontInjector = GasChromatograph.MakeAlsInjector(0, false);
            simConfig.BackInjector = GasChromatograph.MakeAlsInjector(1, false);
            simConfig.Tray = new ALSTrayInfo();
            simConfig.Tray.Positions = 42;

            // Both fields are replaced, so any variable configuration that came with the contract
            // is discarded along with the empty fixed one.
            m_alsConfig = simConfig;
            ALSVariableInfo vInfo = new ALSVariableInfo();
            vInfo.FrontInjector = new ALSInjectorVariableInfo();
            // The volumes are marked specified so that SyringeVolume() returns them rather than
            // its own fallback.
            vInfo.FrontInjector.SyringeVolumeSpecified = true;
            // The reports read the 10 uL syringe volumes from the variable configuration.
            vInfo.FrontInjector.SyringeVolume = 10;
            vInfo.BackInjector = new ALSInjectorVariableInfo();
            vInfo.BackInjector.SyringeVolumeSpecified = true;
            vInfo.BackInjector.SyringeVolume = 10;
            m_alsVarConfig = vInfo;
        }
        /// <summary>
        /// Import method
        /// </summary>
        /// <param name="method"></param>
        public override void ImportFromContract(Method method)
        {
            if (method != null)
            {
                // A method without a sampler section sets the field to null, which the method
                // reports then treat as having no method.
                m_alsMethod = method.Sampler;
            }
        }
        #endregion
        #region Presentation
        /// <summary>
        /// Lists only the volumes whose Specified flag is set. For example, a specified front
        /// volume of 10 with an unspecified back gives one line. With neither, or with no variable
        /// configuration, the text is "No Injectors".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (m_alsVarConfig != null)
            {
                if (m_alsVarConfig.FrontInjector != null && m_alsVarConfig.FrontInjector.SyringeVolumeSpecified)
                {
                    sb.AppendLine(string.Format("Front Syringe volume: {0}", m_alsVarConfig.FrontInjector.SyringeVolume));
                }
                if (m_alsVarConfig.BackInjector != null && m_alsVarConfig.BackInjector.SyringeVolumeSpecified)
                {
                    sb.AppendLine(string.Format("Back Syringe volume: {0}", m_alsVarConfig.BackInjector.SyringeVolume));
                }
            }

            if (sb.Length == 0)
            {
                sb.AppendLine("No Injectors");
            }

            return sb.ToString();
        }

        public override IEnumerable<AuditTrailEntryType> GetAuditTrail(GCComponent other)
        {
            // A component of any other type is left to the base class comparison.
            AlsComponent alsOther = other as AlsComponent;
            if (alsOther == null)
            {
                return base.GetAuditTrail(other);
            }

            // Both sides are built without syringe consumables, so the SYRINGE row taken from the
            // consumable description stays out of the comparison. SYRINGE_SIZE is still compared.
            var mine = this.ReportParametersX(false);
            var theirs = alsOther.ReportParametersX(false);
            return AuditTrailEntryType.CompareSectionTypes(mine, theirs, false);
        }

        /// <summary>
        /// Builds the structured injector rows from one injector's method and variable
        /// configuration. Method volumes are percentages of the syringe, so with a 10 µL syringe a
        /// Sample[0].Volume of 20 reports INJ_VOL 2. bExtendedParms, which callers set for Spot or
        /// Fractal towers, adds the injection-mode rows. bLargeSyringeCarriageInstalled removes
        /// every air-gap row. Format_Inj_Params prints the same values as text and must stay in
        /// step.
        /// </summary>
        private IEnumerable<ParameterType> Format_Inj_ParamsX(ALSInjectorControl AlsInjInfo, ALSInjectorVariableInfo alsInjVar, bool ptvSolventVentMode, bool bExtendedParms, bool bLargeSyringeCarriageInstalled)
        {
            // Read as stored, without checking SyringeVolumeSpecified, whereas SyringeVolume()
            // would substitute 10.
            double syringeVol = alsInjVar.SyringeVolume;
            var parms = new List<ParameterType>();

            // Sample[0] must exist; the callers check it before calling.
            parms.Add(new ParameterType("INJ_VOL", u18N.microLiters, (AlsInjInfo.Sample[0].Volume * syringeVol / 100.0).ToString()));
            // Equivalent to !bExtendedParms || injmode == Multiple. Towers without extended rows
            // always show repetitions and delay, while extended ones show them only in Multiple
            // mode.
            if (!bExtendedParms || (bExtendedParms && AlsInjInfo.injmode == ALSInjModeEnum.Multiple))
            {
                parms.Add(new ParameterType("INJ_REPS", string.Empty, AlsInjInfo.Injection.LargeVolumeReps.ToString()));
                parms.Add(new ParameterType("INJ_DELAY", u18N.second, AlsInjInfo.Injection.LargeVolumeDelay.ToString()));
            }
            // Repetition counts are shown as stored; only volumes are scaled by the syringe size.
            parms.Add(new ParameterType("SOLV_A_WASH_PRE", string.Empty, AlsInjInfo.PreWashA.Reps.ToString()));
            parms.Add(new ParameterType("SOLV_A_WASH_POST", string.Empty, AlsInjInfo.PostWashA.Reps.ToString()));
            // The solvent A volume is taken from the pre-wash setting alone; the post-wash
            // settings supply only repetition counts.
            parms.Add(new ParameterType("SOLV_A_VOL", u18N.microLiters, (AlsInjInfo.PreWashA.Volume * syringeVol / 100.0).ToString()));
            parms.Add(new ParameterType("SOLV_B_WASH_PRE", string.Empty, AlsInjInfo.PreWashB.Reps.ToString()));
            parms.Add(new ParameterType("SOLV_B_WASH_POST", string.Empty, AlsInjInfo.PostWashB.Reps.ToString()));
            parms.Add(new ParameterType("SOLV_B_VOL", u18N.microLiters, (AlsInjInfo.PreWashB.Volume * syringeVol / 100.0).ToString()));
            parms.Add(new ParameterType("SAMP_WASH", string.Empty, AlsInjInfo.SampleWash.Reps.ToString()));
            parms.Add(new ParameterType("SAMP_WASH_VOL", u18N.microLiters, (AlsInjInfo.SampleWash.Volume * syringeVol / 100.0).ToString()));
            parms.Add(new ParameterType("SAMP_PUMPS", string.Empty, AlsInjInfo.SamplePumps.Reps.ToString()));
            // Dwell times are divided by 100 and labelled in minutes, so a stored 150 reports 1.5.
            parms.Add(new ParameterType("DWELL_TIME_PRE", u18N.minute, (AlsInjInfo.Injection.PreInjectionDwellTime / 100.0).ToString()));
            parms.Add(new ParameterType("DWELL_TIME_POST", u18N.minute, (AlsInjInfo.Injection.PostInjectionDwellTime / 100.0).ToString()));

            // Speeds become µL/min as 6000 × syringe volume ÷ stored speed, truncated to an
            // integer, so a larger stored value means a slower rate. With a 10 µL syringe and
            // DrawSpeed 150 this gives 400. Solvent speeds come from PreWashA, and the sample
            // speeds come from SampleWash.
            parms.Add(new ParameterType("SOLV_DRAW_SPEED", u18N.microLiters + u18N.permin, ((int)(6000 * syringeVol / AlsInjInfo.PreWashA.DrawSpeed)).ToString()));
            parms.Add(new ParameterType("SOLV_DISP_SPEED", u18N.microLiters + u18N.permin, ((int)(6000 * syringeVol / AlsInjInfo.PreWashA.DispenseSpeed)).ToString()));
            parms.Add(new ParameterType("SAMP_DRAW_SPEEED", u18N.microLiters + u18N.permin, ((int)(6000 * syringeVol / AlsInjInfo.SampleWash.DrawSpeed)).ToString()));
            parms.Add(new ParameterType("SAMP_DISP_SPEED", u18N.microLiters + u18N.permin, ((int)(6000 * syringeVol / AlsInjInfo.SampleWash.DispenseSpeed)).ToString()));
            parms.Add(new ParameterType("INJ_DISP_SPEED", u18N.microLiters + u18N.permin, ((int)(6000 * syringeVol / AlsInjInfo.Injection.DispenseSpeed)).ToString()));

            // The viscosity delay is shown in seconds without scaling.
            parms.Add(new ParameterType("VISCOSITY_DELAY", u18N.second, AlsInjInfo.Sample[0].ViscosityDelay.ToString()));
            // A depth offset of zero is shown as DISABLED with no unit. Any other value is divided
            // by 10 and labelled in millimeters, so 20 shows as 2.
            if (AlsInjInfo.Sample[0].DepthOffset == 0)
            {
                parms.Add(new ParameterType("SAMP_DEPTH", string.Empty, u18N.DISABLED));
            }
            else
            {
                parms.Add(new ParameterType("SAMP_DEPTH", u18N.millimeter, (AlsInjInfo.Sample[0].DepthOffset / 10).ToString()));
            }

            // Extended rows describe the injection mode, the layer volumes and the air gaps, all
            // scaled by the syringe volume like INJ_VOL.
            if (bExtendedParms)
            {
                // Multiple and Normal both use only the first sample layer, so they differ only in
                // the mode text.
                if (AlsInjInfo.injmode == ALSInjModeEnum.Multiple)
                {
                    parms.Add(new ParameterType("INJ_MODE", string.Empty, u18N.INJ_MODE_MULTIPLE));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L1_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0).ToString()));
                    }
                }
                else if (AlsInjInfo.injmode == ALSInjModeEnum.Normal)
                {
                    parms.Add(new ParameterType("INJ_MODE", string.Empty, u18N.INJ_MODE_NORMAL));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L1_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0).ToString()));
                    }
                }
                else if (AlsInjInfo.injmode == ALSInjModeEnum.Layer)
                {
                    // Two-layer mode adds the second layer from Sample[1], so the method's Sample
                    // array must hold that entry.
                    parms.Add(new ParameterType("INJ_MODE", string.Empty, u18N.INJ_MODE_2LAYER));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L1_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0).ToString()));
                    }
                    parms.Add(new ParameterType("L2_VOLUME", u18N.microLiters, (AlsInjInfo.Sample[1].Volume * syringeVol / 100.0).ToString()));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L2_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[1].Airgap * syringeVol / 100.0).ToString()));
                    }
                }
                else
                {
                    // Any mode other than the three tested above is reported as three layers and
                    // reads Sample[2].
                    parms.Add(new ParameterType("INJ_MODE", string.Empty, u18N.INJ_MODE_3LAYER));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L1_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0).ToString()));
                    }
                    parms.Add(new ParameterType("L2_VOLUME", u18N.microLiters, (AlsInjInfo.Sample[1].Volume * syringeVol / 100.0).ToString()));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L2_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[1].Airgap * syringeVol / 100.0).ToString()));
                    }
                    parms.Add(new ParameterType("L3_VOLUME", u18N.microLiters, (AlsInjInfo.Sample[2].Volume * syringeVol / 100.0).ToString()));
                    if (!bLargeSyringeCarriageInstalled)
                    {
                        parms.Add(new ParameterType("L3_AIRGAP", u18N.microLiters, (AlsInjInfo.Sample[2].Airgap * syringeVol / 100.0).ToString()));
                    }
                }
                // The solvent wash mode comes from the variable configuration, not from the
                // method, and is shown as text with no unit.
                parms.Add(new ParameterType("SOLV_WASHMODE", DescribeSolventWashMode(alsInjVar.SolventMode)));
            }

            return parms;
        }

        /// <summary>
        /// Maps the solvent mode number to display text. The value 2 and every unlisted value share
        /// the last label, so 5 also shows "A-A6,B-B4".
        /// </summary>
        private string DescribeSolventWashMode(int solventMode)
        {
            switch (solventMode)
            {
                case 0:
                    return "A, B";
                case 1:
                    return "A-A2,B-B2";
                case 2:
                default:
                    return "A-A6,B-B4";
            }
        }
        
        /// <summary>
        /// Text twin of Format_Inj_ParamsX, with the same conditions and scaling, writing one
        /// formatted line per parameter. It takes the syringe volume as a number rather than the
        /// variable configuration, so it has no solvent wash mode line. If anything throws, the
        /// listing stops and the lines built so far are returned.
        /// </summary>
        private string Format_Inj_Params(ALSInjectorControl AlsInjInfo, double syringeVol, bool ptvSolventVentMode, bool bExtendedParms, bool bLargeSyringeCarriageInstalled)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // INJ_VOL uses the same percentage-of-syringe scaling as the structured form.
                sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_VOL, AlsInjInfo.Sample[0].Volume * syringeVol / 100.0, u18N.microLiters));
                if (!bExtendedParms || (bExtendedParms && AlsInjInfo.injmode == ALSInjModeEnum.Multiple))
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_REPS, AlsInjInfo.Injection.LargeVolumeReps));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_DELAY, AlsInjInfo.Injection.LargeVolumeDelay, u18N.second));
                }
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_A_WASH_PRE, AlsInjInfo.PreWashA.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_A_WASH_POST, AlsInjInfo.PostWashA.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_A_VOL, AlsInjInfo.PreWashA.Volume * syringeVol / 100.0, u18N.microLiters));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_B_WASH_PRE, AlsInjInfo.PreWashB.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_B_WASH_POST, AlsInjInfo.PostWashB.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_B_VOL, AlsInjInfo.PreWashB.Volume * syringeVol / 100.0, u18N.microLiters));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_WASH, AlsInjInfo.SampleWash.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_WASH_VOL, AlsInjInfo.SampleWash.Volume * syringeVol / 100.0, u18N.microLiters));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_PUMPS, AlsInjInfo.SamplePumps.Reps));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.DWELL_TIME_PRE, AlsInjInfo.Injection.PreInjectionDwellTime / 100.0, u18N.minute));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.DWELL_TIME_POST, AlsInjInfo.Injection.PostInjectionDwellTime / 100.0, u18N.minute));

                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_DRAW_SPEED, (int)(6000 * syringeVol / AlsInjInfo.PreWashA.DrawSpeed), u18N.microLiters + u18N.permin));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SOLV_DISP_SPEED, (int)(6000 * syringeVol / AlsInjInfo.PreWashA.DispenseSpeed), u18N.microLiters + u18N.permin));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_DRAW_SPEEED, (int)(6000 * syringeVol / AlsInjInfo.SampleWash.DrawSpeed), u18N.microLiters + u18N.permin));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_DISP_SPEED, (int)(6000 * syringeVol / AlsInjInfo.SampleWash.DispenseSpeed), u18N.microLiters + u18N.permin));
                sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_DISP_SPEED, (int)(6000 * syringeVol / AlsInjInfo.Injection.DispenseSpeed), u18N.microLiters + u18N.permin));

                sb.AppendLine(GCComponent.Format_One_Param(u18N.VISCOSITY_DELAY, AlsInjInfo.Sample[0].ViscosityDelay, u18N.second));
                // Zero depth means disabled, as in the structured form.
                if (AlsInjInfo.Sample[0].DepthOffset == 0)
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_DEPTH, u18N.DISABLED));
                }
                else
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMP_DEPTH, (AlsInjInfo.Sample[0].DepthOffset / 10), u18N.millimeter));
                }


                // Each extended branch below must match its counterpart in Format_Inj_ParamsX line
                // for line.
                if (bExtendedParms)
                {
                    if (AlsInjInfo.injmode == ALSInjModeEnum.Multiple)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_MODE, u18N.INJ_MODE_MULTIPLE));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L1_AIRGAP, AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                    }
                    else if (AlsInjInfo.injmode == ALSInjModeEnum.Normal)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_MODE, u18N.INJ_MODE_NORMAL));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L1_AIRGAP, AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                    }
                    else if (AlsInjInfo.injmode == ALSInjModeEnum.Layer)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_MODE, u18N.INJ_MODE_2LAYER));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L1_AIRGAP, AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.L2_VOLUME, AlsInjInfo.Sample[1].Volume * syringeVol / 100.0, u18N.microLiters));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L2_AIRGAP, AlsInjInfo.Sample[1].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                    }
                    else
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.INJ_MODE, u18N.INJ_MODE_3LAYER));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L1_AIRGAP, AlsInjInfo.Sample[0].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.L2_VOLUME, AlsInjInfo.Sample[1].Volume * syringeVol / 100.0, u18N.microLiters));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L2_AIRGAP, AlsInjInfo.Sample[1].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.L3_VOLUME, AlsInjInfo.Sample[2].Volume * syringeVol / 100.0, u18N.microLiters));
                        if (!bLargeSyringeCarriageInstalled)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.L3_AIRGAP, AlsInjInfo.Sample[2].Airgap * syringeVol / 100.0, u18N.microLiters));
                        }
                    }
                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Barcode-reader tray rows. The heater and mixer groups each appear only when their object
        /// exists, and their detail rows only when enabled. For example, a mixer that is present
        /// but disabled yields just BARCODE_MIXER as disabled.
        /// </summary>
        private IEnumerable<ParameterType> Format_BCR_ParamsX(ALSTrayControl AlsTrayInfo)
        {
            var parms = new List<ParameterType>();

            if (AlsTrayInfo.BCRHeating != null)
            {
                parms.Add(new ParameterType("BARCODE_HEATER", string.Empty, AlsTrayInfo.BCRHeating.Enable ? u18N.ENABLED : u18N.DISABLED));
                if (AlsTrayInfo.BCRHeating.Enable)
                {
                    // The heater setpoint is passed as stored rather than converted with ToString
                    // like the other values.
                    parms.Add(new ParameterType("BCR_HEATER_TEMP", global::Agilent.Analytical.UIShared.UnitsTypes.degC, AlsTrayInfo.BCRHeating.Setpt));
                    parms.Add(new ParameterType("BCR_HEATER_TIME", u18N.minute, AlsTrayInfo.BCRHeating.Duration.ToString()));
                }
            }

            if (AlsTrayInfo.Mixing != null)
            {
                // The mixer group follows the same rules as the heater group.
                parms.Add(new ParameterType("BARCODE_MIXER", string.Empty, AlsTrayInfo.Mixing.Enable ? u18N.ENABLED : u18N.DISABLED));
                if (AlsTrayInfo.Mixing.Enable)
                {
                    parms.Add(new ParameterType("BCR_MIX_CYCLES", string.Empty, AlsTrayInfo.Mixing.Cycles.ToString()));
                    parms.Add(new ParameterType("BCR_MIX_TIME", u18N.second, AlsTrayInfo.Mixing.Time.ToString()));
                    parms.Add(new ParameterType("BCR_MIX_SPEED", u18N.rpm, AlsTrayInfo.Mixing.Speed.ToString()));
                }
            }

            return parms;
        }

        /// <summary>
        /// Text form of Format_BCR_ParamsX with the same null and enable rules. If anything throws,
        /// the text built so far is returned.
        /// </summary>
        private string Format_BCR_Params(ALSTrayControl AlsTrayInfo)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (AlsTrayInfo.BCRHeating != null)
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.BARCODE_HEATER, AlsTrayInfo.BCRHeating.Enable ? u18N.ENABLED : u18N.DISABLED));
                    if (AlsTrayInfo.BCRHeating.Enable)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_HEATER_TEMP, AlsTrayInfo.BCRHeating.Setpt, u18N.degC));
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_HEATER_TIME, AlsTrayInfo.BCRHeating.Duration, u18N.minute));
                    }
                }

                if (AlsTrayInfo.Mixing != null)
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.BARCODE_MIXER, AlsTrayInfo.Mixing.Enable ? u18N.ENABLED : u18N.DISABLED));
                    if (AlsTrayInfo.Mixing.Enable)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_MIX_CYCLES, AlsTrayInfo.Mixing.Cycles));
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_MIX_TIME, AlsTrayInfo.Mixing.Time, u18N.second));
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_MIX_SPEED, AlsTrayInfo.Mixing.Speed, u18N.rpm));
                    }
                }

            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Shorter barcode heater listing for the workbench report: the enable state and, when
        /// enabled, the setpoint, with no duration or mixer lines. BCRHeating is read without a
        /// null check, so when it is null the catch leaves an empty result.
        /// </summary>
        private string Format_BCR_Params_for_WB(ALSTrayControl AlsTrayInfo)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.AppendLine(GCComponent.Format_One_Param(u18N.BARCODE_HEATER, AlsTrayInfo.BCRHeating.Enable ? u18N.ENABLED : u18N.DISABLED));
                if (AlsTrayInfo.BCRHeating.Enable)
                {
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.BCR_HEATER_TEMP, AlsTrayInfo.BCRHeating.Setpt, u18N.degC));
                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Produces one MODE row describing overlapped injection. Disabled and Immediate carry no
        /// unit. The delayed mode carries the delay in minutes, with its sign expressed by the
        /// BEFORE or AFTER text: a delay of −0.5 gives the BEFORE text followed by 0.5, and 2 gives
        /// the AFTER text followed by 2.
        /// </summary>
        private IEnumerable<ParameterType> Format_Overlap_ParamsX(MethodSupplement methodSupplement)
        {
            var parms = new List<ParameterType>();

            string mode = string.Empty;
            string units = string.Empty;

            // The mode text is chosen first, and a single parameter is added at the end for every
            // case.
            if (methodSupplement.overlappedInjectionMode == MethodSupplement.OverlappedInjectionMode.Disabled)
            {
                mode = u18N.SAMPLE_OVERLAP_NOT_ENABLED;
            }
            else if (methodSupplement.overlappedInjectionMode == MethodSupplement.OverlappedInjectionMode.Immediate)
            {
                mode = u18N.SAMPLE_OVERLAP_IMMEDIATE;
            }
            else
            {
                double delay = methodSupplement.overlappedInjectionDelay;
                // Zero counts as "before", and the sign is flipped so the number shown is never
                // negative.
                if (delay <= 0)
                {
                    mode = u18N.SAMPLE_OVERLAP_BEFORE + " " + (-delay).ToString();
                    units = u18N.minute;
                }
                else
                {
                    mode = u18N.SAMPLE_OVERLAP_AFTER + " " + delay.ToString();
                    units = u18N.minute;
                }
            }

            // units stays empty for Disabled and Immediate.
            parms.Add(new ParameterType("MODE", units, mode));

            return parms;
        }

        /// <summary>
        /// Text form with the same three cases and the same sign handling.
        /// </summary>
        private string Format_Overlap_Params(MethodSupplement methodSupplement)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (methodSupplement.overlappedInjectionMode == MethodSupplement.OverlappedInjectionMode.Disabled)
                {
                    sb.AppendLine(u18N.SAMPLE_OVERLAP_NOT_ENABLED);
                }
                else if (methodSupplement.overlappedInjectionMode == MethodSupplement.OverlappedInjectionMode.Immediate)
                {
                    sb.AppendLine(u18N.SAMPLE_OVERLAP_IMMEDIATE);
                }
                else
                {
                    double delay = methodSupplement.overlappedInjectionDelay;
                    if (delay <= 0)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMPLE_OVERLAP_BEFORE, -delay, u18N.minute));
                    }
                    else
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SAMPLE_OVERLAP_AFTER, delay, u18N.minute));
                    }

                }
            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// The public report includes the syringe consumable row; only GetAuditTrail asks for it to
        /// be left out.
        /// </summary>
        public override SectionType ReportParametersX()
        {
            return ReportParametersX(true);
        }

        /// <summary>
        /// Builds the ALS report tree with up to four sections. FRONTINJ and BACKINJ appear for
        /// each injector that has variable configuration, a method entry and a first sample. TRAY
        /// appears when the barcode reader is configured and specified in the method. SAMP_OVERLAP
        /// appears under the condition further down. The method returns null when there is no
        /// method or when none of tray and injectors is present.
        /// </summary>
        private SectionType ReportParametersX(bool includeSyringeConsumables)
        {
            // Without a sampler method there is nothing to report, and GetAuditTrail then compares
            // nulls.
            if (m_alsMethod == null)
            {
                return null;
            }

            // Both flags are assigned afresh for each injector before use.
            bool ptvSolventVentMode;
            bool usingSpotTower;
            // A missing tray or tower object counts as not present.
            if (m_alsConfig.Tray?.Present != true && m_alsConfig.FrontInjector?.Present != true && m_alsConfig.BackInjector?.Present != true)
            {
                // m_alsConfig itself must be non-null here, which ImportFromContract guarantees.
                return null;
            }

            var x = new SectionType();
            // The top section's ID is "ALS", the same ID GCConfigurationParametersX uses for the
            // configuration tree.
            x.ID = "ALS";
            x.Name = u18N.ALS;
            var ss = new List<SectionType>();

            // Sample[0] must be non-null because Format_Inj_ParamsX reads it unconditionally.
            if ((m_alsVarConfig.FrontInjector != null) &&
                (m_alsMethod.FrontInjector != null) &&
                (m_alsMethod.FrontInjector.Sample[0] != null))
            {
                var s1 = new SectionType();
                var parms1 = new List<ParameterType>();
                s1.ID = "FRONTINJ";
                // The front injector pairs with the inlet on Channel1 and the back with Channel2.
                // ptvSolventVentMode is true when that inlet's method mode is Multimode, and false
                // when there is no inlet.
                if (theGC.InletAt(PneumaticConnectionEnum.Channel1) != null)
                {
                    ptvSolventVentMode = (InletMethodSetpointsOperationMode.Multimode == theGC.InletAt(PneumaticConnectionEnum.Channel1).Method.Setpoints.Operation.Mode);
                }
                else
                {
                    ptvSolventVentMode = false;
                }

                // A Spot or Fractal tower on this side turns on the extended injection-mode rows.
                if (this.HasSpotFrontTower())
                {
                    usingSpotTower = true;
                }
                else
                {
                    usingSpotTower = false;
                }
                // With at most one ALS allowed, the section is named INJECTOR instead of front or
                // back.
                if (InstallableLimit == 1)
                {
                    s1.Name = u18N.INJECTOR;
                }
                else
                {
                    s1.Name = u18N.FRONT_INJ;
                }

                // Reported as stored, even when SyringeVolumeSpecified is false.
                parms1.Add(new ParameterType("SYRINGE_SIZE", u18N.microLiters, m_alsVarConfig.FrontInjector.SyringeVolume.ToString()));
                // The consumable is listed only when the caller asks for it and the syringe has a
                // positive Id, so the default empty syringe is skipped.
                if (includeSyringeConsumables && FrontSyringe != null && FrontSyringe.Id > 0)
                {
                    parms1.Add(TrimSyringe(FrontSyringe));
                }
                
                // The last argument is true only when the carriage value is specified and equals
                // 1. Because == binds tighter than &, this reads Specified & (SyringeCarriage ==
                // 1). When it is true, the air-gap rows are omitted.
                parms1.AddRange(Format_Inj_ParamsX(m_alsMethod.FrontInjector, m_alsVarConfig.FrontInjector, ptvSolventVentMode, usingSpotTower, m_alsConfig.FrontInjector.SyringeCarriageSpecified & m_alsConfig.FrontInjector.SyringeCarriage == 1));
                s1.Parameter = parms1.ToArray();
                // Sections are added front, back, tray, overlap, so their order in the report is
                // fixed.
                ss.Add(s1);
            }

            if ((m_alsVarConfig.BackInjector != null) &&
                (m_alsMethod.BackInjector != null) &&
                (m_alsMethod.BackInjector.Sample[0] != null))
            {
                // The back injector mirrors the front block, using Channel2, HasSpotBackTower and
                // the BACK_INJ name. Any change to one side belongs in both.
                var s1 = new SectionType();
                var parms1 = new List<ParameterType>();
                s1.ID = "BACKINJ";
                if (theGC.InletAt(PneumaticConnectionEnum.Channel2) != null)
                {
                    ptvSolventVentMode = (InletMethodSetpointsOperationMode.Multimode == theGC.InletAt(PneumaticConnectionEnum.Channel2).Method.Setpoints.Operation.Mode);
                }
                else
                {
                    ptvSolventVentMode = false;
                }
                if (this.HasSpotBackTower())
                {
                    usingSpotTower = true;
                }
                else
                {
                    usingSpotTower = false;
                }

                if (InstallableLimit == 1)
                {
                    s1.Name = u18N.INJECTOR;
                }
                else
                {
                    s1.Name = u18N.BACK_INJ;
                }
                parms1.Add(new ParameterType("SYRINGE_SIZE", u18N.microLiters, m_alsVarConfig.BackInjector.SyringeVolume.ToString()));
                if (includeSyringeConsumables && BackSyringe != null && BackSyringe.Id > 0)
                {
                    parms1.Add(TrimSyringe(BackSyringe));
                }
                
                // As on the front, the large-carriage flag reads Specified & (SyringeCarriage ==
                // 1) for the back injector.
                parms1.AddRange(Format_Inj_ParamsX(m_alsMethod.BackInjector, m_alsVarConfig.BackInjector, ptvSolventVentMode, usingSpotTower, m_alsConfig.BackInjector.SyringeCarriageSpecified & m_alsConfig.BackInjector.SyringeCarriage == 1));
                s1.Parameter = parms1.ToArray();
                ss.Add(s1);
            }

            // All nine conditions must hold: a variable tray with a barcode reader, a fixed tray
            // reporting BCRPresent, and a method tray whose UseBarcodeReaderSpecified is set. Only
            // the Specified flag is tested, not the UseBarcodeReader value itself.
            if ((m_alsVarConfig != null) &&
                (m_alsVarConfig.Tray != null) &&
                (m_alsVarConfig.Tray.BarcodeReader != null) &&
                (m_alsConfig != null) &&
                (m_alsConfig.Tray != null) &&
                (m_alsConfig.Tray.BCRPresent) &&
                (m_alsMethod != null) &&
                (m_alsMethod.Tray != null) &&
                (m_alsMethod.Tray.UseBarcodeReaderSpecified))
            {
                var s1 = new SectionType();
                s1.ID = "TRAY";
                s1.Name = u18N.TRAY;
                var parms1 = new List<ParameterType>();
                // The tray section's own rows are the barcode heater and mixer settings.
                parms1.AddRange(Format_BCR_ParamsX(m_alsMethod.Tray));
                s1.Parameter = parms1.ToArray();

                var srchiller = new List<SectionType>();
                // Format_Chiller_ParamsX returns null when the tray has no chiller, and that
                // result is passed to ListAccumulate unchanged.
                GasChromatograph.ListAccumulate(srchiller, Format_Chiller_ParamsX(m_alsVarConfig.Tray));
                s1.Section = srchiller.ToArray();

                ss.Add(s1);
            }

            // && binds tighter than ||, so this reads: tray present, or (the GC model is one of
            // the two listed and overlap is not hidden, or is explicitly shown). A present tray
            // alone shows the block even with HideOverlap set. With no tray on other models the
            // block never appears.
            if (m_alsConfig.Tray?.Present == true ||
                (Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.Maranelli) || Utility.IsGCModelNumber(Utility.GC78SeriesModelNumber.FusionLS)) &&
                (Utility.GetConfigSetting<bool>("HideOverlap", false) == false || Utility.GetConfigSetting<bool>("ShowOverlap", false)))
            {
                string ErrSkipOrCont = string.Empty;
                // Read from the contextual method's supplement. Unlisted actions give empty text
                // rather than an error.
                switch (m_theGC.ContextualMethod.supplement.AlsErrorAction)
                {
                    case SequenceAction.Abort:
                        ErrSkipOrCont = u18N.ALS_ERROR_ABORT;
                        break;
                    case SequenceAction.Continue:
                        ErrSkipOrCont = u18N.ALS_ERROR_CONTINUE;
                        break;
                    case SequenceAction.Pause:
                        ErrSkipOrCont = u18N.ALS_ERROR_PAUSE;
                        break;
                    case SequenceAction.Skip:
                        ErrSkipOrCont = u18N.ALS_ERROR_SKIP;
                        break;
                    default:
                        ErrSkipOrCont = string.Empty;
                        break;
                }

                // ALS_ERRORS sits on the top ALS section itself, and only when this block runs;
                // otherwise x.Parameter is never assigned.
                x.Parameter = new ParameterType[] { new ParameterType("ALS_ERRORS", string.Empty, ErrSkipOrCont) };

                var s1 = new SectionType();
                s1.ID = "SAMP_OVERLAP";
                s1.Name = u18N.SAMP_OVERLAP;
                var parms1 = new List<ParameterType>();
                // The overlap settings come from the same supplement as the error action.
                parms1.AddRange(Format_Overlap_ParamsX(m_theGC.ContextualMethod.supplement));
                s1.Parameter = parms1.ToArray();
                ss.Add(s1);
            }
            // An empty array is assigned when no sub-section qualified, so the caller gets a
            // childless section rather than null.
            x.Section = ss.ToArray();
            return x;
        }

        /// <summary>
        /// Return a syringe parameter with the description cropped to remove whatever preceeded the name
        /// </summary>
        /// <param name="s"></param>
        private ParameterType TrimSyringe(Syringe s)
        {
            // The description comes from DBAccess.Describe. Only the text after the first colon is
            // kept, skipping the colon and the one character after it, so "abc: 10 uL" becomes "10
            // uL".
            string syrName = DBAccess.Describe(s);
            if (syrName.Contains(":"))
            {
                // chop off the stuff before the colon
                int colonpos = syrName.IndexOf(':');
                syrName = syrName.Substring(colonpos + 2);
            }
            // The parameter has no unit, and its ID SYRINGE is the row GetAuditTrail leaves out.
            return new ParameterType("SYRINGE", string.Empty, syrName);
        }

        /// <summary>
        /// Returns null when the tray has no chiller. Otherwise it returns a TRAY_CHILLER_HEATER
        /// section containing the enable row and, only when Enable is OnOffState.TRUE, the target
        /// temperature and the error band in °C.
        /// </summary>
        private SectionType Format_Chiller_ParamsX(ALSVariableInfoTray info)
        {
            var rtn = new SectionType("TRAY_CHILLER_HEATER");
            var parms = new List<ParameterType>();

            if (info.TrayChiller != null)
            {
                parms.Add(ParameterType.ParameterOnOff("TRAY_CHILLER_ENABLED", info.TrayChiller.Enable, -1, Agilent.Analytical.UIShared.UnitsTypes.Nounits));
                // A disabled chiller still yields a section with only its enable row.
                if (info.TrayChiller.Enable == OnOffState.TRUE)
                {
                    parms.Add(new ParameterType("TRAY_CHILLER_TEMP", UnitsTypes.degC, info.TrayChiller.TargetTemp));
                    parms.Add(new ParameterType("TRAY_CHILLER_RANGE", UnitsTypes.degC, info.TrayChiller.ErrorBand));
                }
            }
            else
            {
                return null;
            }

            rtn.Parameter = parms.ToArray();
            return rtn;
        }

        /// <summary>
        /// Plain-text counterpart of ReportParametersX. It has no syringe consumable line, no
        /// chiller lines, no ALS error action and no early presence check. The overlap block
        /// depends only on HideOverlap. If anything throws, the text built so far is returned.
        /// </summary>
        public override string ReportParameters()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                // Every block below needs the method, so with no method only the empty-text
                // fallback runs.
                if (m_alsMethod != null)
                {
                    bool ptvSolventVentMode;
                    // Starts false and is reassigned for each injector.
                    bool usingSpotTower = false;
                    // Same entry test as the structured report: variable configuration, method
                    // injector and first sample.
                    if ((m_alsVarConfig.FrontInjector != null) &&
                        (m_alsMethod.FrontInjector != null) &&
                        (m_alsMethod.FrontInjector.Sample[0] != null))
                    {
                        if (theGC.InletAt(PneumaticConnectionEnum.Channel1) != null)
                        {
                            ptvSolventVentMode = (InletMethodSetpointsOperationMode.Multimode == theGC.InletAt(PneumaticConnectionEnum.Channel1).Method.Setpoints.Operation.Mode);
                        }
                        else
                        {
                            ptvSolventVentMode = false;
                        }
                        if (this.HasSpotFrontTower())
                        {
                            usingSpotTower = true;
                        }
                        else
                        {
                            usingSpotTower = false;
                        }
                        if (InstallableLimit == 1)
                        {
                            sb.AppendLine(u18N.INJECTOR);
                        }
                        else
                        {
                            sb.AppendLine(u18N.FRONT_INJ);
                        }
                        // The syringe size is printed before the injector parameters, which take
                        // the same volume as their scaling factor.
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SYRINGE_SIZE, m_alsVarConfig.FrontInjector.SyringeVolume, u18N.microLiters));
                        // The large-carriage flag is computed as in ReportParametersX.
                        sb.AppendLine(Format_Inj_Params(m_alsMethod.FrontInjector, m_alsVarConfig.FrontInjector.SyringeVolume, ptvSolventVentMode, usingSpotTower, m_alsConfig.FrontInjector.SyringeCarriageSpecified & m_alsConfig.FrontInjector.SyringeCarriage == 1));
                    }
                    

                    if ((m_alsVarConfig.BackInjector != null) &&
                        (m_alsMethod.BackInjector != null) &&
                        (m_alsMethod.BackInjector.Sample[0] != null))
                    {
                        if (theGC.InletAt(PneumaticConnectionEnum.Channel2) != null)
                        {
                            ptvSolventVentMode = (InletMethodSetpointsOperationMode.Multimode == theGC.InletAt(PneumaticConnectionEnum.Channel2).Method.Setpoints.Operation.Mode);
                        }
                        else
                        {
                            ptvSolventVentMode = false;
                        }
                        if (this.HasSpotBackTower())
                        {
                            usingSpotTower = true;
                        }
                        else
                        {
                            usingSpotTower = false;
                        }
                        if (InstallableLimit == 1)
                        {
                            sb.AppendLine(u18N.INJECTOR);
                        }
                        else
                        {
                            sb.AppendLine(u18N.BACK_INJ);
                        }
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SYRINGE_SIZE, m_alsVarConfig.BackInjector.SyringeVolume, u18N.microLiters));
                        sb.AppendLine(Format_Inj_Params(m_alsMethod.BackInjector, m_alsVarConfig.BackInjector.SyringeVolume, ptvSolventVentMode, usingSpotTower, m_alsConfig.BackInjector.SyringeCarriageSpecified & m_alsConfig.BackInjector.SyringeCarriage == 1));
                    }

                    if ((m_alsVarConfig != null) &&
                        (m_alsVarConfig.Tray != null) &&
                        (m_alsVarConfig.Tray.BarcodeReader != null) &&
                        (m_alsConfig != null) &&
                        (m_alsConfig.Tray != null) &&
                        (m_alsConfig.Tray.BCRPresent) &&
                        (m_alsMethod != null) &&
                        (m_alsMethod.Tray != null) &&
                        (m_alsMethod.Tray.UseBarcodeReaderSpecified))
                    {

                        // The tray block is headed BARCODE_READER here, whereas the structured
                        // form uses the TRAY section name.
                        sb.AppendLine(u18N.BARCODE_READER);
                        sb.AppendLine(Format_BCR_Params(m_alsMethod.Tray));

                    }

                    // Unlike the structured report, neither tray presence nor the GC model plays
                    // any part here.
                    if (Utility.GetConfigSetting<bool>("HideOverlap", false) == false)
                    {
                        sb.AppendLine(u18N.SAMP_OVERLAP);
                        sb.AppendLine(Format_Overlap_Params(m_theGC.ContextualMethod.supplement));
                    }


                } // method != null

                // Also reached when there is no method, which gives the NO_INJECTORS text.
                if (sb.Length == 0)
                {
                    sb.AppendLine(u18N.NO_INJECTORS);
                }



            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Shorter listing for a workbench tray: syringe sizes, the barcode heater and the Peltier
        /// plate, each group preceded by a blank line. It has the same empty fallback and catch-all
        /// behaviour as ReportParameters.
        /// </summary>
        public string ReportWorkbenchParameters()
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                if (m_alsMethod != null)
                {
                    // The injector appears only with its syringe size; method parameters are not
                    // listed in this report.
                    if ((m_alsVarConfig.FrontInjector != null) &&
                        (m_alsMethod.FrontInjector != null) &&
                        (m_alsMethod.FrontInjector.Sample[0] != null))
                    {
                        sb.AppendLine();
                        sb.AppendLine(u18N.FRONT_INJ);
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SYRINGE_SIZE, m_alsVarConfig.FrontInjector.SyringeVolume, u18N.microLiters));
                    }

                    if ((m_alsVarConfig.BackInjector != null) &&
                        (m_alsMethod.BackInjector != null) &&
                        (m_alsMethod.BackInjector.Sample[0] != null))
                    {
                        sb.AppendLine();
                        sb.AppendLine(u18N.BACK_INJ);
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.SYRINGE_SIZE, m_alsVarConfig.BackInjector.SyringeVolume, u18N.microLiters));
                    }

                    if ((m_alsVarConfig != null) &&
                        (m_alsVarConfig.Tray != null) &&
                        (m_alsVarConfig.Tray.BarcodeReader != null) &&
                        (m_alsConfig != null) &&
                        (m_alsConfig.Tray != null) &&
                        (m_alsConfig.Tray.BCRPresent) &&
                        (m_alsMethod != null) &&
                        (m_alsMethod.Tray != null) &&
                        (m_alsMethod.Tray.UseBarcodeReaderSpecified))
                    {
                        sb.AppendLine();
                        sb.AppendLine(u18N.BARCODE_READER);
                        sb.AppendLine(Format_BCR_Params_for_WB(m_alsMethod.Tray));

                    }

                    // The Peltier block requires both a variable tray and a cooler object.
                    if ((m_alsVarConfig.Tray != null) && (m_alsVarConfig.Tray.PeltierCooler != null))
                    {
                        sb.AppendLine();

                        // The title stands alone when either the cooler or the rack heater offset
                        // is in use. When neither is, a single line shows the title with OFF and
                        // nothing follows.
                        if (m_alsVarConfig.Tray.RackHeaterOffsetTempSpecified || m_alsVarConfig.Tray.PeltierCooler.Enable)
                        {
                            sb.AppendLine(u18N.PELTIER_PLATE_TITLE);
                        }
                        else
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.PELTIER_PLATE_TITLE, "", u18N.OFF));
                        }

                        // The cooler's setpoint and offset are shown only when the cooler is
                        // enabled.
                        if (m_alsVarConfig.Tray.PeltierCooler.Enable)
                        {
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.PELTIER_CHILLER_STPT, m_alsVarConfig.Tray.PeltierCooler.Setpoint, u18N.degC));
                            sb.AppendLine(GCComponent.Format_One_Param(u18N.PELTIER__CHILLER_OFFSET, m_alsVarConfig.Tray.PeltierCooler.OffsetTemp, u18N.degC));
                        }

                        if (m_alsVarConfig.Tray.RackHeaterOffsetTempSpecified)
                        {
                            // The heater setpoint comes from auxiliary heater 0's method initial
                            // temperature, while the offset comes from the tray. Without that
                            // heater neither line is printed.
                            AuxHeater h = m_theGC.AuxAt(0);
                            if (h != null)
                            {
                                sb.AppendLine(GCComponent.Format_One_Param(u18N.PELTIER_HEATER_STPT, h.MethodAuxT.Temperature.InitialValue, u18N.degC));
                                sb.AppendLine(GCComponent.Format_One_Param(u18N.PELTIER_HEATER_OFFSET, m_alsVarConfig.Tray.RackHeaterOffsetTemp, u18N.degC));
                            }
                        }
                    }
                } // method != null

                if (sb.Length == 0)
                {
                    sb.AppendLine(u18N.NO_INJECTORS);
                }

            }
            catch
            {
            }

            return sb.ToString();
        }

        /// <summary>
        /// Text listing of the installed hardware: the controller, each present injector and the
        /// tray, each with model and firmware. Sections depend on the Present flags in the fixed
        /// configuration, not on the method. The result is an empty string when the fixed
        /// configuration is null. GCConfigurationParametersX mirrors this and must stay in step.
        /// </summary>
        public override string GCConfigurationParameters()
        {
            StringBuilder sb = new StringBuilder();

            if (m_alsConfig != null)
            {
                // A controller object that is not Present is skipped like a missing one.
                if (m_alsConfig.Controller != null && m_alsConfig.Controller.Present)
                {
                    sb.AppendLine(u18N.CR_Controller);
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_Model, m_alsConfig.Controller.Model));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_FirmwareRev, m_alsConfig.Controller.FirmwareRev));
                }
                if (m_alsConfig.FrontInjector != null && m_alsConfig.FrontInjector.Present)
                {
                    sb.AppendLine();
                    sb.AppendLine(u18N.FRONT_INJ);
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_Model, m_alsConfig.FrontInjector.Model));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_FirmwareRev, m_alsConfig.FrontInjector.FirmwareRev));
                    // The number of sample stops is converted to display text through
                    // GCLists.NumberOfStopsIds.
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_NumberOfSampleStops, GCLists.NumberOfStopsIds.Display(m_alsConfig.FrontInjector.NumberOfSampleStops)));
                    // CompatibleWithTray selects the turret type text: Transfer when the turret
                    // can work with a tray, Standalone otherwise.
                    if (m_alsConfig.FrontInjector.CompatibleWithTray)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_TurretType, u18N.CR_Transfer));
                    }
                    else
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_TurretType, u18N.CR_Standalone));
                    }
                    // Any non-null syringe is listed, including the empty one from the default
                    // constructor, whereas the method report requires a positive Id.
                    if (this.FrontSyringe != null)
                    {
                        sb.AppendLine(TrimSyringe(FrontSyringe).ToFormattedString());
                    }
                }
                if (m_alsConfig.BackInjector != null && m_alsConfig.BackInjector.Present)
                {
                    sb.AppendLine();
                    sb.AppendLine(u18N.BACK_INJ);
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_Model, m_alsConfig.BackInjector.Model));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_FirmwareRev, m_alsConfig.BackInjector.FirmwareRev));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_NumberOfSampleStops, GCLists.NumberOfStopsIds.Display(m_alsConfig.BackInjector.NumberOfSampleStops)));
                    if (m_alsConfig.BackInjector.CompatibleWithTray)
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_TurretType, u18N.CR_Transfer));
                    }
                    else
                    {
                        sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_TurretType, u18N.CR_Standalone));
                    }
                    if (this.BackSyringe != null)
                    {
                        sb.AppendLine(TrimSyringe(BackSyringe).ToFormattedString());
                    }
                }
                if (m_alsConfig.Tray != null && m_alsConfig.Tray.Present)
                {
                    sb.AppendLine();
                    sb.AppendLine(u18N.TRAY);
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_Model, m_alsConfig.Tray.Model));
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_FirmwareRev, m_alsConfig.Tray.FirmwareRev));
                    // BCR presence is shown as Present or Not Present text rather than as a
                    // boolean.
                    string present = u18N.CR_Present;
                    if (!m_alsConfig.Tray.BCRPresent)
                    {
                        present = u18N.CR_NotPresent;
                    }
                    sb.AppendLine(GCComponent.Format_One_Param(u18N.CR_BCRPresent, present));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Structured form of GCConfigurationParameters, using section IDs CONTROLLER, FRONT_INJ,
        /// BACK_INJ and TRAY. It returns null only when the fixed configuration is null; otherwise
        /// it returns an ALS section whose child list may be empty.
        /// </summary>
        public override SectionType GCConfigurationParametersX()
        {
            SectionType x = null;

            if (m_alsConfig != null)
            {
                x = new SectionType();
                x.ID = "ALS";
                x.Name = u18N.ALS;
                var ss = new List<SectionType>();

                SectionType s;
                List<ParameterType> parms;

                // Sections are added only for Present parts, in the same order as the text form.
                if (m_alsConfig.Controller != null && m_alsConfig.Controller.Present)
                {
                    s = new SectionType();
                    parms = new List<ParameterType>();
                    s.ID = "CONTROLLER";
                    s.Name = u18N.CR_Controller;
                    parms.Add(new ParameterType("CR_Model", m_alsConfig.Controller.Model));
                    parms.Add(new ParameterType("CR_FirmwareRev", m_alsConfig.Controller.FirmwareRev));
                    s.Parameter = parms.ToArray();
                    ss.Add(s);
                }
                if (m_alsConfig.FrontInjector != null && m_alsConfig.FrontInjector.Present)
                {
                    s = new SectionType();
                    parms = new List<ParameterType>();
                    s.ID = "FRONT_INJ";
                    s.Name = u18N.FRONT_INJ;
                    parms.Add(new ParameterType("CR_Model", m_alsConfig.FrontInjector.Model));
                    parms.Add(new ParameterType("CR_FirmwareRev", m_alsConfig.FrontInjector.FirmwareRev));
                    parms.Add(new ParameterType("CR_NumberOfSampleStops", GCLists.NumberOfStopsIds.Display(m_alsConfig.FrontInjector.NumberOfSampleStops)));
                    if (m_alsConfig.FrontInjector.CompatibleWithTray)
                    {
                        parms.Add(new ParameterType("CR_TurretType", u18N.CR_Transfer));
                    }
                    else
                    {
                        parms.Add(new ParameterType("CR_TurretType", u18N.CR_Standalone));
                    }
                    // As in the text form, any non-null syringe object produces a SYRINGE row.
                    if (this.FrontSyringe != null)
                    {
                        parms.Add(TrimSyringe(FrontSyringe));
                    }

                    s.Parameter = parms.ToArray();
                    ss.Add(s);
                }
                if (m_alsConfig.BackInjector != null && m_alsConfig.BackInjector.Present)
                {
                    s = new SectionType();
                    parms = new List<ParameterType>();
                    s.ID = "BACK_INJ";
                    s.Name = u18N.BACK_INJ;
                    parms.Add(new ParameterType("CR_Model", m_alsConfig.BackInjector.Model));
                    parms.Add(new ParameterType("CR_FirmwareRev", m_alsConfig.BackInjector.FirmwareRev));
                    parms.Add(new ParameterType("CR_NumberOfSampleStops", GCLists.NumberOfStopsIds.Display(m_alsConfig.BackInjector.NumberOfSampleStops)));
                    if (m_alsConfig.BackInjector.CompatibleWithTray)
                    {
                        parms.Add(new ParameterType("CR_TurretType", u18N.CR_Transfer));
                    }
                    else
                    {
                        parms.Add(new ParameterType("CR_TurretType", u18N.CR_Standalone));
                    }
                    if (this.BackSyringe != null)
                    {
                        parms.Add(TrimSyringe(BackSyringe));
                    }

                    s.Parameter = parms.ToArray();
                    ss.Add(s);
                }
                if (m_alsConfig.Tray != null && m_alsConfig.Tray.Present)
                {
                    s = new SectionType();
                    parms = new List<ParameterType>();
                    s.ID = "TRAY";
                    s.Name = u18N.TRAY;
                    parms.Add(new ParameterType("CR_Model", m_alsConfig.Tray.Model));
                    parms.Add(new ParameterType("CR_FirmwareRev", m_alsConfig.Tray.FirmwareRev));
                    string present = u18N.CR_Present;
                    if (!m_alsConfig.Tray.BCRPresent)
                    {
                        present = u18N.CR_NotPresent;
                    }
                    parms.Add(new ParameterType("CR_BCRPresent", present));

                    s.Parameter = parms.ToArray();
                    ss.Add(s);
                }
                x.Section = ss.ToArray();
            }
            return x;
        }

        /// <summary>
        /// Treats an unspecified volume as 10 µL, the same figure the generated configuration in
        /// ImportFromContract uses. info must not be null.
        /// </summary>
        private double SyringeVolume(ALSInjectorVariableInfo info)
        {
            if (info.SyringeVolumeSpecified)
            {
                return info.SyringeVolume;
            }
            else
            {
                return 10.0;
            }
        }
        /// <summary>
        /// Total sample volume in µL for position 0 (front) or 1 (back): syringe volume ×
        /// Sample[0].Volume / 100 × LargeVolumeReps. A 10 µL syringe with Volume 10 and 3
        /// repetitions gives 1 × 3 = 3 µL. With no Injection object the repetition count is 1.
        /// </summary>
        public double uLSampleVolume(int position)
        {
            ALSInjectorVariableInfo injInfo;
            ALSInjectorControl injMethod;
            double syringeVol, sampleVolume;

            try
            {
                injInfo = null;
                injMethod = null;
                switch (position)
                {
                    case 0: injInfo = m_alsVarConfig.FrontInjector; injMethod = m_alsMethod.FrontInjector; break;
                    case 1: injInfo = m_alsVarConfig.BackInjector; injMethod = m_alsMethod.BackInjector; break;
                    // Any other position throws ArgumentOutOfRangeException, which this method
                    // does not catch.
                    default: throw new ArgumentOutOfRangeException("uLSampleVolume: Tower must be front or back");
                }
                // Uses the fallback-aware SyringeVolume, unlike the report rows, which read the
                // stored number directly.
                syringeVol = SyringeVolume(injInfo);
                sampleVolume = syringeVol * injMethod.Sample[0].Volume / 100.0;
                double reps = (injMethod.Injection != null ? injMethod.Injection.LargeVolumeReps : 1.0);
                sampleVolume *= reps;
            }
            catch (NullReferenceException x)
            {
                // A missing configuration or method object surfaces as a new
                // NullReferenceException that wraps the original as its inner exception.
                throw new NullReferenceException("uLSampleVolume: Called with invalid configuration or method", x);
            }
            return sampleVolume;
        }

        /// <summary>
        /// Reads a numeric value addressed by a three-part id. The first part is not examined, the
        /// second chooses fr, bk, tray or peltier, and the third names the item. double.MinValue is
        /// returned for a wrong length, an unknown part, an item that does not apply, or a missing
        /// object. For example, {x, tray, capacity} returns the tray's Positions, or 0 when not
        /// present.
        /// </summary>
        public double GetDriverItem(string[] idItems)
        {
            ALSInjectorVariableInfo injInfo;
            int position;
            try
            {
                // Any id that is not exactly three parts is rejected before anything is read.
                if (idItems.Length != 3)
                {
                    return double.MinValue;
                }

                injInfo = null;
                switch (idItems[1])
                {
                    // Front and back set positions 0 and 1 together with the injector's variable
                    // info. Tray and peltier use negative positions so that the volume and syringe
                    // items can reject them.
                    case "fr": position = 0; var f = m_alsMethod.FrontInjector; injInfo = m_alsVarConfig.FrontInjector; break;
                    case "bk": position = 1; var b = m_alsMethod.BackInjector; injInfo = m_alsVarConfig.BackInjector; break;
                    case "tray": position = -1; break;
                    case "peltier": position = -2; break;
                    default: return double.MinValue;
                }

                switch (idItems[2])
                {
                    case "volume":
                        if (position < 0) return double.MinValue;
                        // The NullReferenceException that uLSampleVolume wraps is caught below, so
                        // a missing object yields double.MinValue.
                        return uLSampleVolume(position);
                    case "syringe":
                        if (position < 0) return double.MinValue;
                        // An unspecified volume comes back as 10 through SyringeVolume.
                        return SyringeVolume(injInfo);
                    case "capacity":
                        // Capacity is the tray's position count or an injector turret's sample
                        // count, and 0 when that part is not present. Peltier (-2) has no
                        // capacity.
                        switch (position)
                        {
                            case -1:
                                return (m_alsConfig.Tray.Present ? m_alsConfig.Tray.Positions : 0.0);
                            case 0:
                                return (m_alsConfig.FrontInjector.Present ? m_alsConfig.FrontInjector.TurretMaxSamples : 0.0);
                            case 1:
                                return (m_alsConfig.BackInjector.Present ? m_alsConfig.BackInjector.TurretMaxSamples : 0.0);
                            default:
                                return double.MinValue;
                        }
                    default:
                        // The remaining items only apply to the Peltier cooler. A missing cooler
                        // or an unknown item falls through to double.MinValue.
                        if (position == -2 && m_alsVarConfig.Tray.PeltierCooler != null)
                        {
                            switch (idItems[2])
                            {
                                case "enable":
                                    return Convert.ToDouble(m_alsVarConfig.Tray.PeltierCooler.Enable);
                                case "offset":
                                    return m_alsVarConfig.Tray.PeltierCooler.OffsetTemp;
                                case "setpoint":
                                    return m_alsVarConfig.Tray.PeltierCooler.Setpoint;
                            }
                        }
                        return double.MinValue;
                }
            }
            catch (NullReferenceException) { }
            return double.MinValue;
        }

        /// <summary>
        /// String counterpart for the model item: {x, fr|bk|tray|ctl, model} puts the matching
        /// Model into itemValue and also returns it. Any other id, or a missing object, leaves the
        /// empty string.
        /// </summary>
        public string GetDriverItem(string[] idItems, out string itemValue)
        {
            itemValue = string.Empty;
            try
            {
                // Only the "model" item is supported; every other request leaves itemValue empty.
                if (idItems.Length == 3 && idItems[2] == "model")
                {
                    switch (idItems[1])
                    {
                        case "fr":
                            itemValue = m_alsConfig.FrontInjector.Model;
                            break;
                        case "bk":
                            itemValue = m_alsConfig.BackInjector.Model;
                            break;
                        case "tray":
                            itemValue = m_alsConfig.Tray.Model;
                            break;
                        case "ctl":
                            itemValue = m_alsConfig.Controller.Model;
                            break;
                    }
                }
            }
            catch (NullReferenceException) { }
            return itemValue;
        }

        /// <summary>
        /// Only Peltier items can be written. Any other target, or a missing cooler, is ignored
        /// silently. The change goes straight into the shared variable configuration and so into
        /// the next report or export.
        /// </summary>
        public void SetDriverItem(string[] idItems, double value)
        {
            try
            {
                if (idItems.Length != 3 || idItems[1] != "peltier" || m_alsVarConfig.Tray.PeltierCooler == null)
                {
                    return;
                }
                switch (idItems[2])
                {
                    case "enable":
                        // Any nonzero value turns the cooler on, so 0.5 and -1 both enable it.
                        m_alsVarConfig.Tray.PeltierCooler.Enable = (value == 0 ? false : true);
                        break;
                    case "offset":
                        m_alsVarConfig.Tray.PeltierCooler.OffsetTemp = value;
                        break;
                    case "setpoint":
                        m_alsVarConfig.Tray.PeltierCooler.Setpoint = value;
                        break;
                }
            }
            catch (NullReferenceException) { }
        }

        #endregion

        /// <summary>
        /// Compares a method's ALS configuration with the GC's and returns 0 when they agree. Each
        /// syringe volume mismatch adds 1 unless ALS differences are ignored. A mismatch in which
        /// of front, back and tray are present adds GasChromatograph.CantChange regardless of that
        /// setting. Explanation lines are appended to report only when the result is positive.
        /// </summary>
        public static int CheckConsistency(Agilent.Analytical.WS7890.Client.GC_ConfigurationFixed methodConfigF, VariableConfiguration methodConfigV, Agilent.Analytical.WS7890.Client.GC_ConfigurationFixed gcConfigF, VariableConfiguration gcConfigV, StringBuilder report)
        {
            int verdict = 0;
            // Bit test on the shared IgnoreConfigDiffs flags for the ALS bit.
            bool IgnoreDiff = (GasChromatograph.IgnoreConfigDiffs & GasChromatograph.EUseMethod.ALS) != 0;

            StringBuilder rep = new StringBuilder();
            // Each side uses == true, so a missing ALS section or part reads as not present. A
            // method without ALS and a GC with a present tray therefore do not match.
            if ((methodConfigF.ALS?.FrontInjector?.Present == true) == (gcConfigF.ALS?.FrontInjector?.Present == true) &&
                (methodConfigF.ALS?.BackInjector?.Present == true) == (gcConfigF.ALS?.BackInjector?.Present == true) &&
                (methodConfigF.ALS?.Tray?.Present == true) == (gcConfigF.ALS?.Tray?.Present == true))
            {

                // all present, but is syringe size the same?
                if (methodConfigF.ALS?.FrontInjector?.Present == true && !QPInfo.ApproximatelyEqual(methodConfigV.ALS.FrontInjector.SyringeVolume, gcConfigV.ALS.FrontInjector.SyringeVolume))
                {
                    // Reached when the method's front injector is present (so the GC's is too) and
                    // the two volumes are not ApproximatelyEqual. The line shows both volumes
                    // formatted in µL.
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckAlsConsistency, ALS Front syringe size not consistent");
                    rep.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.FRONT_INJ + " " + u18N.SYRINGE_SIZE,
                        Units.RawToFormat(methodConfigV.ALS.FrontInjector.SyringeVolume, Agilent.Analytical.UIShared.UnitsTypes.uL, true),
                        Units.RawToFormat(gcConfigV.ALS.FrontInjector.SyringeVolume, Agilent.Analytical.UIShared.UnitsTypes.uL, true)));
                    // With IgnoreDiff set the difference is still written to rep, but verdict does
                    // not grow. Unless something else raised it, rep never reaches report.
                    if (!IgnoreDiff)
                    {
                        verdict++;
                    }
                }
                if (methodConfigF.ALS?.BackInjector?.Present == true && !QPInfo.ApproximatelyEqual(methodConfigV.ALS.BackInjector.SyringeVolume, gcConfigV.ALS.BackInjector.SyringeVolume))
                {
                    // Same check for the back injector, counted separately, so both sides
                    // differing gives 2.
                    tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckAlsConsistency, ALS Back syringe size not consistent");
                    rep.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.BACK_INJ + " " + u18N.SYRINGE_SIZE,
                        Units.RawToFormat(methodConfigV.ALS.BackInjector.SyringeVolume, Agilent.Analytical.UIShared.UnitsTypes.uL, true),
                        Units.RawToFormat(gcConfigV.ALS.BackInjector.SyringeVolume, Agilent.Analytical.UIShared.UnitsTypes.uL, true)));
                    if (!IgnoreDiff)
                    {
                        verdict++;
                    }
                }
            }
            else
            {
                // All three presence pairs are listed whether or not they match, so the report
                // shows the full comparison.
                tsGC.TraceEvent(TraceEventType.Information, 1, "...CheckAlsConsistency, ALS not consistent");
                rep.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.FRONT_INJ + " " + u18N.PRESENT,
                    methodConfigF.ALS?.FrontInjector?.Present == true ? u18N.YES : u18N.NO, gcConfigF.ALS?.FrontInjector?.Present == true ? u18N.YES : u18N.NO));
                rep.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.BACK_INJ + " " + u18N.PRESENT,
                    methodConfigF.ALS?.BackInjector?.Present == true ? u18N.YES : u18N.NO, gcConfigF.ALS?.BackInjector?.Present == true ? u18N.YES : u18N.NO));
                rep.AppendLine(string.Format(u18N.FMT_CONSISTENCY_CHECK_PARAMS, u18N.TRAY + " " + u18N.PRESENT,
                    methodConfigF.ALS?.Tray?.Present == true ? u18N.YES : u18N.NO, gcConfigF.ALS?.Tray?.Present == true ? u18N.YES : u18N.NO));
                // Presence differences are not subject to IgnoreDiff.
                verdict += GasChromatograph.CantChange;
            }
            if (verdict > 0)
            {
                // The ALS heading is prepended once, ahead of whatever lines were collected.
                rep.Insert(0, u18N.ALS + Environment.NewLine);
                report.AppendLine(rep.ToString());
            }
            // Callers receive the count, which can be added to the results of other components'
            // checks.
            return verdict;
        }
    }
}
