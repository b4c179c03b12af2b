/*
 * Builds gas chromatograph configurations and methods from arrays of device identifiers and flags,
 * with no live instrument involved. Two parameterless entry points supply fixed device lists. The
 * boolean-flag overload turns its valve flags into a nine-entry ValveType array and forwards
 * everything to the overload that takes valve types. MakeDetectors fills the detector sections of
 * a configuration and a method in place, giving the fixed, variable and method detector arrays one
 * entry per id, so that index i in each array describes the same detector.
 */
using System;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    public partial class GasChromatograph : Agilent.Analytical.GC7890.GCModel.GCComponent, IDisposable
    {
        /// <summary>
        /// Replaces config.Fixed.Detector, config.Variable.Detector and method.GC.Detector with new
        /// arrays of detectorIds.Length entries, so any earlier detector entries are dropped. An
        /// empty id array leaves all three arrays empty. One loop index walks all three arrays
        /// together, and each case decides only the values for its own slot.
        /// </summary>
        private static void MakeDetectors( DeviceTypeID[] detectorIds, GC_Configuration config, Method method )
        {
            var count = detectorIds.Length;
            config.Fixed.Detector = Utility.NewArray<GC_ConfigurationFixedDetector>( count );
            config.Variable.Detector = Utility.NewArray<VariableConfigurationDetector>( count );
            method.GC.Detector = Utility.NewArray<DetectorMethod>( count );
            for ( var dIndex = 0; dIndex < count; ++dIndex )
            {
                // Every detector gets a fresh setpoints object, including the cases below that set
                // no setpoints, so each method entry carries a setpoints object holding only its
                // initial values.
                method.GC.Detector[ dIndex ].Setpoints = new DetectorMethodSetpoints();
                // The aux and FID/FPD families store the incoming id in the fixed config, while
                // the MS, NPD and TCD cases store one plain type. Any id not listed, NONE
                // included, falls through to the default case.
                switch ( detectorIds[ dIndex ] )
                {
                    case DeviceTypeID.AuxDetector1:
                    case DeviceTypeID.AuxDetector2:
                        // Aux detectors keep their own id and get no makeup gas, lit offset or
                        // setpoints. Readiness is turned off for them.
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], detectorIds[ dIndex ], false, false, 1 );
                        method.GC.Detector[ dIndex ].DeterminesReadiness = false;
                        break;

                    // The setup dialog's detector variants are synthesized in their family's case;
                    // the MS and TCD cases store the plain type.
                    case DeviceTypeID.MSD_Quad:
                    case DeviceTypeID.MS:
                        // MSD_Quad is stored as MS here, so the quadrupole variant cannot be told
                        // apart in the fixed config afterwards.
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], DeviceTypeID.MS, false, true, 1 );
                        config.Variable.Detector[ dIndex ].MakeupGas = GasID.ArgonMethane;
                        method.GC.Detector[ dIndex ].DeterminesReadiness = false;
                        break;

                    // All three FID variants share the same values: makeup gas Nitrogen, lit
                    // offset 12.1 and the full set of on-states. They also get heater 150, utility
                    // flow 5, fuel flow 10 and makeup flow 20 with constant total flow. Readiness
                    // is turned on.
                    case DeviceTypeID.FID:
                    case DeviceTypeID.FIDPlus:
                    case DeviceTypeID.FIDBigBaker:
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], detectorIds[ dIndex ], false, true, 1 );
                        config.Variable.Detector[ dIndex ].MakeupGas = GasID.Nitrogen;
                        config.Variable.Detector[ dIndex ].LitOffset = 12.1;
                        method.GC.Detector[ dIndex ].DeterminesReadiness = true;
                        method.GC.Detector[ dIndex ].Setpoints.Electronics = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.Flame = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.State = DetectorMethodSetpointsState.on;
                        method.GC.Detector[ dIndex ].Setpoints.Heater = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.Temperature = 150;
                        method.GC.Detector[ dIndex ].Setpoints.Utility = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.UtilityFlow = 5;
                        method.GC.Detector[ dIndex ].Setpoints.Fuel = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.FuelFlow = 10;
                        method.GC.Detector[ dIndex ].Setpoints.ConstantTotalFlow = true;
                        method.GC.Detector[ dIndex ].Setpoints.Makeup = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.MakeupFlow = 20;
                        break;

                    case DeviceTypeID.FPD:
                    case DeviceTypeID.NCD:
                    case DeviceTypeID.SCD:
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], detectorIds[ dIndex ], false, true, 1 );
                        config.Variable.Detector[ dIndex ].MakeupGas = GasID.Nitrogen;
                        config.Variable.Detector[ dIndex ].LitOffset = 42.1;
                        method.GC.Detector[ dIndex ].DeterminesReadiness = true;
                        // Only SCD marks the second temperature as specified. For example, an SCD
                        // id gives true while NCD or FPD gives false, even though Temperature2 is
                        // still written as 150 for all three.
                        method.GC.Detector[ dIndex ].Setpoints.Temperature2Specified = ( detectorIds[ dIndex ] == DeviceTypeID.SCD );
                        method.GC.Detector[ dIndex ].Setpoints.Temperature2 = 150;
                        method.GC.Detector[ dIndex ].Setpoints.Temperature = 150;
                        method.GC.Detector[ dIndex ].Setpoints.Electronics = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.Flame = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.State = DetectorMethodSetpointsState.on;
                        method.GC.Detector[ dIndex ].Setpoints.Heater = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.Utility = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.UtilityFlow = 5;
                        method.GC.Detector[ dIndex ].Setpoints.Fuel = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.FuelFlow = 10;
                        method.GC.Detector[ dIndex ].Setpoints.ConstantTotalFlow = true;
                        method.GC.Detector[ dIndex ].Setpoints.Makeup = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.MakeupFlow = 20;
                        break;

                    // NPD gets configuration values only: Helium makeup gas, bead voltage 1012
                    // with a maximum of 1100, and lit offset 32.1. Its setpoints stay at their
                    // initial values and it does not determine readiness.
                    case DeviceTypeID.NPD:
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], DeviceTypeID.NPD, false, true, 1 );
                        config.Variable.Detector[ dIndex ].MakeupGas = GasID.Helium;
                        config.Variable.Detector[ dIndex ].BeadVoltage = 1012;
                        config.Variable.Detector[ dIndex ].LitOffset = 32.1;
                        config.Variable.Detector[ dIndex ].MaxBeadVoltage = 1100;
                        config.Variable.Detector[ dIndex ].MaxBeadVoltageSpecified = true;
                        method.GC.Detector[ dIndex ].DeterminesReadiness = false;
                        break;

                    // All TCD variants are stored as plain TCD. Unlike the flame detectors, the
                    // state is onAtset and makeup is AtSet rather than On, and no flame, fuel or
                    // makeup flow is set.
                    case DeviceTypeID.TCD_Analytical_X:
                    case DeviceTypeID.TCD_Dual:
                    case DeviceTypeID.TCD:
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], DeviceTypeID.TCD, false, true, 1 );
                        config.Variable.Detector[ dIndex ].MakeupGas = GasID.Helium;
                        method.GC.Detector[ dIndex ].DeterminesReadiness = true;
                        method.GC.Detector[ dIndex ].Setpoints.Electronics = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.State = DetectorMethodSetpointsState.onAtset;
                        method.GC.Detector[ dIndex ].Setpoints.Heater = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.Temperature = 150;
                        method.GC.Detector[ dIndex ].Setpoints.Utility = OnOffState.On;
                        method.GC.Detector[ dIndex ].Setpoints.UtilityFlow = 5;
                        method.GC.Detector[ dIndex ].Setpoints.Makeup = OnOffState.AtSet;
                        break;

                    // Any other id is stored as NONE with 0 as the last argument instead of the 1
                    // the other cases pass. Readiness is turned off.
                    default: // no detector
                        SetDetectorFixedConfig( config.Fixed.Detector[ dIndex ], DeviceTypeID.NONE, false, false, 0 );
                        method.GC.Detector[ dIndex ].DeterminesReadiness = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the full default layout: nine inlet ids with NONE at index 5, seven detectors
        /// ending in an aux detector, and three aux positions. It also passes four APC flags and
        /// three PCM flags, all true, plus seventeen valve types.
        /// </summary>
        public static GCContextualMethod SynthesizeWSDLConfiguration()
        {
            var inletIds = new DeviceTypeID[] { DeviceTypeID.PurgedPacked, DeviceTypeID.PTV, 
                DeviceTypeID.Multimode, DeviceTypeID.SplitSplitless, DeviceTypeID.CustomInlet, 
                DeviceTypeID.NONE, DeviceTypeID.CoolOnColumn, DeviceTypeID.AuxInlet, DeviceTypeID.VolatilesInterface };
            var detectorIds = new DeviceTypeID[] { DeviceTypeID.FID, DeviceTypeID.NCD,
                DeviceTypeID.TCD, DeviceTypeID.FPD, DeviceTypeID.MS, DeviceTypeID.NPD,
                DeviceTypeID.AuxDetector1 };
            // Index 0 and index 2 both name p13, and the list is passed on in this order.
            var TAuxes = new PositionID[] { PositionID.p13, PositionID.p8, PositionID.p13 };
            return SynthesizeWSDLConfiguration( inletIds, detectorIds, TAuxes,
                new bool[] { true, true, true, true }, new bool[] { true, true, true },
                new ValveType[] { ValveType.Other, ValveType.Other, ValveType.Other,
                    ValveType.Remote, ValveType.Remote, ValveType.Other, ValveType.Other,
                    ValveType.Other, ValveType.Other, ValveType.GasSampling, ValveType.LiquidSampling,
                    ValveType.Multiposition, ValveType.Multiposition, ValveType.Multiposition, ValveType.Other,
                    ValveType.Switching, ValveType.Remote } );
        }

        public static GCContextualMethod SynthesizeBarebonesGC()
        {
            // The arrays are created empty of content, so every entry holds its type's default:
            // two inlet and three detector ids at the enum's zero value, three zero positions, and
            // three false APC and PCM flags. All seven valve flags are false, which yields nine
            // None valves.
            return SynthesizeWSDLConfiguration( new DeviceTypeID[ 2 ], new DeviceTypeID[ 3 ], new PositionID[ 3 ], new bool[ 3 ], new bool[ 3 ], false, false, false, false, false, false, false );
        }

        /// <summary>
        /// The inlet, detector, aux position, APC and PCM arrays are forwarded unchanged. Only the
        /// seven valve flags are converted into valve types.
        /// </summary>
        public static GCContextualMethod SynthesizeWSDLConfiguration( DeviceTypeID[] inletIds,
            DeviceTypeID[] DetectorIds,
            PositionID[] TAuxs,
            bool[] APCs,
            bool[] PCMs,
            bool valveBox,
            bool gcXgc,
            bool spot,
            bool ripTide,
            bool tagColumns,
            bool BBoard,
            bool mss )
        {
            // Each flag maps to a fixed valve slot: valveBox to 0, gcXgc to 1, spot to 2, ripTide
            // to 3, tagColumns to 4, BBoard to 5 and mss to 6. Slots 7 and 8 are always None,
            // which gives nine valve entries in total.
            return SynthesizeWSDLConfiguration( inletIds, DetectorIds, TAuxs, APCs, PCMs,
                new ValveType[] { valveBox ? ValveType.Other : ValveType.None,
                    gcXgc ? ValveType.Other : ValveType.None,
                    spot ? ValveType.Other : ValveType.None,
                    ripTide ? ValveType.Other : ValveType.None,
                    tagColumns ? ValveType.Other : ValveType.None,
                    BBoard ? ValveType.Other : ValveType.None,
                    mss ? ValveType.Other : ValveType.None,
                    ValveType.None,
                    ValveType.None } );
        }
    }
}
