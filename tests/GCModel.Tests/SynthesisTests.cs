/*
 * Tests configuration synthesis, the modal setup dialog, and building the model from the result.
 * Each test produces a GCContextualMethod in one of three ways: from the synthesis arguments, from
 * the bare-bones preset, or by driving the dialog. It then checks the raw configuration or the
 * part classes GasChromatograph builds from it. The dialog is driven by a WinForms timer that
 * fires inside its modal loop, and its private controls are reached through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.Analytical.GC7890.GCModel;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace GCModel.Tests
{
    /// <summary>Jobs 1-3: synthesize a configuration, the setup dialog, build the model.</summary>
    public class SynthesisTests
    {
        [Fact]
        public void EverythingBuildsEachConfiguredDeviceAsItsPartClass()
        {
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration();
            GC_ConfigurationFixed config = context.configuration.GCConfiguration.Fixed;
            // Counts the configured slots in order: inlets, detectors, configured aux heaters,
            // APCs and PCMs.
            Assert.Equal(new[] { 9, 7, 3, 3, 3 }, new[] { config.Inlet.Length, config.Detector.Length,
                config.AuxHeater.Count(h => h.ConfiguredForGC), config.APC.Length, config.PCM.Length });
            Assert.True(config.QQQ.ConfiguredForGC);
            // Seventeen valve entries: nine accessory flags, then eight valves.
            Assert.Equal(8, config.Valve.Count(v => v.ConfiguredForGC));
            // A caller's LTM column, so LtmAt has a part to find.
            context.configuration.GCConfiguration.Variable.Column[1].HeaterID = ThermalZoneID.ThermalZoneIDZ1;

            // The model is built only after the LTM column is assigned, so the column's heater is
            // visible when parts are made.
            GasChromatograph gc = new GasChromatograph(context);

            // Nine inlet slots yield six inlet parts, with ids 0, 1, 2, 3, 6 and 8, so slots 4, 5
            // and 7 build no inlet.
            Assert.Equal(new[] { "PurgedPackedInlet 0", "PTVInlet 1", "PCMInlet 2", "SplitSplitlessInlet 3",
                "CoolOnColumnInlet 6", "VolatilesInlet 8" }, gc.Inlets.Select(i => i.GetType().Name + " " + i.Id));
            Assert.Equal(new[] { "FIDetector", "GCDetector", "TCDetector", "FPDetector", "GCDetector", "NPDetector", "AIBDetector" },
                Enumerable.Range(0, 7).Select(i => gc.DetectorAt(i).GetType().Name));
            Assert.Equal(8, gc.Valves.Length);
            // String lookups look one-based while Ids are zero-based. "bk" is Inlet2, AuxAt("3")
            // has Id 2, and LtmAt("2") has Id 1. LtmAt(0) is null because only column index 1 was
            // given a heater.
            Assert.Same(gc.InletAt("bk"), gc.Source(PneumaticConnectionEnum.Inlet2));
            Assert.Same(gc.ApcAt("2"), gc.Source(PneumaticConnectionEnum.AuxPressure2Carrier));
            Assert.Same(gc.PcmAt(2), gc.Source(PneumaticConnectionEnum.PressureControlModule3_Carrier2));
            Assert.IsType<FIDetector>(gc.DetectorAt("fr"));
            Assert.Equal(2, gc.AuxAt("3").Id);
            Assert.Equal(1, gc.LtmAt("2").Id);
            Assert.Null(gc.LtmAt(0));
            // A WBChromatograph built from the same context has to produce the same inlet classes
            // in the same order.
            Assert.Equal(gc.Inlets.Select(i => i.GetType()), new WBChromatograph(context).Inlets.Select(i => i.GetType()));
        }

        [Theory]
        [InlineData(DeviceTypeID.COC_MidPoint, DeviceTypeID.TCD_Dual, "CoolOnColumnInlet CoolOnColumn", "TCDetector TCD")]
        [InlineData(DeviceTypeID.MMI_AA_Insert, DeviceTypeID.MSD_Quad, "PCMInlet Multimode", "GCDetector MS")]
        [InlineData(DeviceTypeID.Multimode_D, DeviceTypeID.FIDBigBaker, "PCMInlet Multimode", "GCDetector FIDBigBaker")]
        public void DialogDeviceVariantsAreSynthesizedAsTheirFamily(DeviceTypeID inlet, DeviceTypeID detector, string inletPart, string detectorPart)
        {
            // Uses one inlet, one detector, default position and flag arrays, and nine empty valve
            // entries, so only the tested variants are configured.
            GasChromatograph gc = new GasChromatograph(GasChromatograph.SynthesizeWSDLConfiguration(
                new[] { inlet }, new[] { detector }, new PositionID[3], new bool[3], new bool[3], new ValveType[9]));

            Assert.Equal(inletPart, gc.Inlets[0].GetType().Name + " " + gc.Inlets[0].TypeId);
            Assert.Equal(detectorPart, gc.DetectorAt(0).GetType().Name + " " + gc.DetectorAt(0).TypeId);
        }

        [Fact]
        public void AccessoryFlagsAddTheirPartsAndARebuildToBareBonesDropsThem()
        {
            // Synthesizes from empty device arrays and the seven accessory flags; the assertions
            // below show this gives a 7890B with a valve box and an MSS.
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration(new DeviceTypeID[2], new DeviceTypeID[3],
                new PositionID[3], new bool[3], new bool[3], true, false, false, false, false, true, true);
            Assert.Equal("Agilent 7890B", context.configuration.ConnectionSettings.ModelName);
            Assert.True(context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC);
            GasChromatograph gc = new GasChromatograph(context);
            Assert.NotNull(gc.MSS);

            GCContextualMethod bare = GasChromatograph.SynthesizeBarebonesGC();
            // Rebuilding the same model object from the bare-bones configuration has to remove
            // every part the earlier build added.
            gc.Build(bare);

            Assert.Equal("Agilent 7890A", bare.configuration.ConnectionSettings.ModelName);
            Assert.Null(gc.MSS);
            Assert.Empty(gc.Inlets);
            Assert.Empty(gc.Valves);
            Assert.Null(gc.DetectorAt(0));
            Assert.Null(gc.ApcAt(0));
            Assert.Null(gc.AuxAt(0));
        }

        [Theory]
        [InlineData("btnEverything", 9, "Agilent 7820A")]
        [InlineData("btnBareBones", 2, "Agilent 7890A")]
        public void DialogButtonGivesItsConfiguration(string button, int inletSlots, string model)
        {
            GCContextualMethod context = RunDialog(button, null);

            Assert.Equal(inletSlots, context.configuration.GCConfiguration.Fixed.Inlet.Length);
            Assert.Equal(model, context.configuration.ConnectionSettings.ModelName);
        }

        [Fact]
        public void DialogAsSpecifiedFollowsTheChoices()
        {
            int[] filled = null;
            // The callback runs inside the open dialog. It first records the sizes of the dialog's
            // lists, then sets the choices before the button is clicked.
            GCContextualMethod context = RunDialog("btnOK", dlg =>
            {
                ComboBox[] inlets = Field<ComboBox[]>(dlg, "m_cboInlets");
                ComboBox[] dets = Field<ComboBox[]>(dlg, "m_cboDets");
                // Records the number of inlet combos, the choices in the tenth inlet and detector
                // combos, the choices in the eighth valve combo, and the number of APC entries.
                filled = new[] { inlets.Length, inlets[9].Items.Count, dets[9].Items.Count,
                    Field<ComboBox[]>(dlg, "m_cboValves")[7].Items.Count, Field<CheckedListBox>(dlg, "lstAPC").Items.Count };
                Select(inlets[0], DeviceTypeID.PTV_GC);
                Select(inlets[1], DeviceTypeID.None);
                Select(inlets[2], DeviceTypeID.Multimode_F);
                Select(dets[0], DeviceTypeID.TCD_Analytical_X);
                Select(Field<ComboBox[]>(dlg, "m_cboValves")[0], ValveType.GC_Classic);
                Select(Field<ComboBox[]>(dlg, "m_cboTAuxes")[1], PositionID.None);
                Field<CheckedListBox>(dlg, "lstAPC").SetItemChecked(3, true);
                Field<CheckBox>(dlg, "chkMSS").Checked = true;
                Field<CheckBox>(dlg, "chkBBoard").Checked = false;
            });

            Assert.Equal(new[] { 10, 12, 11, 6, 4 }, filled);
            GC_ConfigurationFixed config = context.configuration.GCConfiguration.Fixed;
            // Choices for the first three inlets produce three inlet slots, and the detector array
            // holds four entries.
            Assert.Equal(new[] { 3, 4 }, new[] { config.Inlet.Length, config.Detector.Length });
            Assert.Equal("Agilent 7890A", context.configuration.ConnectionSettings.ModelName);
            Assert.False(config.ValveBox.ConfiguredForGC);
            Assert.True(config.QQQ.ConfiguredForGC);
            GasChromatograph gc = new GasChromatograph(context);
            Assert.Equal(new[] { "PTVInlet 0", "PCMInlet 2" }, gc.Inlets.Select(i => i.GetType().Name + " " + i.Id));
            // Only the first detector was chosen. The second and third are the dialog's defaults.
            Assert.Equal(new[] { "TCDetector", "GCDetector", "FIDetector" }, Enumerable.Range(0, 3).Select(i => gc.DetectorAt(i).GetType().Name));
            Assert.Equal(ValveType.GC_Classic, gc.Valves.Single().Type);
            Assert.NotNull(gc.MSS);
            Assert.Null(gc.ApcAt(0));
            // Setting the second thermal aux combo to None leaves AuxAt(1) null, while the first
            // and third still build.
            Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(i => gc.AuxAt(i) != null));
        }

        [Fact]
        public void CompactModelWithOneAuxHeaterIsA5975TAndAnInletWithoutConfigurationIsPlain()
        {
            // The RipTide flag selects the compact models.
            GCContextualMethod context = GasChromatograph.SynthesizeWSDLConfiguration(new[] { DeviceTypeID.SplitSplitless }, new[] { DeviceTypeID.FID },
                new[] { PositionID.GC5975, PositionID.NONE, PositionID.NONE }, new bool[3], new bool[3], false, false, false, true, false, false, false);

            Assert.Equal("Agilent 5975T", context.configuration.ConnectionSettings.ModelName);
            // With a GC5975 aux position, the first aux thermal zone starts at 195.
            Assert.Equal(195.0, context.method.GC.AuxThermalZone[0].Temperature.InitialValue);
            Assert.Null(new GasChromatograph(context).AuxAt(1));
            // An inlet made with no configuration reports DeviceTypeID.None.
            Assert.Equal(DeviceTypeID.None, GCInlet.MakeGCInlet(0, null, null).TypeId);
        }

        /// <summary>
        /// Opens the modal dialog and, from a timer on the same thread, makes the choices and clicks
        /// the button (shown, as when Shift is held). A dialog still open after five seconds is closed.
        /// </summary>
        private static GCContextualMethod RunDialog(string button, Action<Form> choose)
        {
            bool clicked = false;
            bool timedOut = false;
            int ticks = 0;
            // 50 ms ticks with a 100-tick limit give the five-second limit; the using block
            // disposes the timer once the dialog returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The timer ticks on the UI thread, so it runs inside the modal message loop
                    // of SynthesizeGC and can reach the open dialog.
                    Form dlg = Application.OpenForms.OfType<dlgSynthesizeGC>().FirstOrDefault();
                    if (++ticks > 100)
                    {
                        timedOut = true;
                        timer.Stop();
                        if (dlg != null) dlg.Close();
                    }
                    else if (dlg != null && dlg.Visible && !clicked)
                    {
                        clicked = true;
                        choose?.Invoke(dlg);
                        Button b = Field<Button>(dlg, button);
                        // The button is made visible first, because PerformClick raises Click only
                        // when the button can be selected.
                        b.Visible = true;
                        b.PerformClick();
                    }
                };
                timer.Start();
                GCContextualMethod context = dlgSynthesizeGC.SynthesizeGC();
                // A dialog closed by the timer fails the test here rather than returning a context
                // built from defaults.
                Assert.False(timedOut);
                return context;
            }
        }

        private static T Field<T>(Form dlg, string name)
        {
            // Reads a private instance field of the dialog through reflection; the name has to
            // match the field exactly.
            return (T)typeof(dlgSynthesizeGC).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        }

        private static void Select<T>(ComboBox combo, T value) where T : struct
        {
            // Selects the combo item that wraps the given enum value, since the combos hold
            // wrapper items rather than bare values.
            combo.SelectedItem = WrapEnum<T>.GetItem(combo.Items, value);
        }
    }
}
