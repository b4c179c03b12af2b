// Stand-in for the instrument's web-service contract (Agilent.Analytical.WS7890.Client): its enums.
//
// The model's files spell one contract value several ways; every spelling is an alias of one
// value here, so callers that mean the same thing compare equal. Members are declared in value
// order, aliases grouped with their main member. ToString() of a value with aliases gives the name
// a binary search over the value-sorted members lands on (checked under Mono), so the alias
// order inside a group is chosen to make the printed name the one the model prints or parses
// (ON/OFF for the oven program text, HE for helium, GasSampling for valve names).
// XmlSerializer writes the first declared name of a value and reads every alias.

namespace Agilent.Analytical.WS7890.Client
{
    /// <summary>On/off state of a setpoint. None (the default) means "not set / unknown".</summary>
    public enum OnOffState
    {
        /// <summary>No state set (unknown); setters keep the current state for it.</summary>
        euStateUnknown = None,
        None = 0,
        Auto = None,
        /// <summary>Off.</summary>
        Off = 1,
        off = Off,
        OnOffState_off = Off,
        OnOffState_Off = Off,
        OFF = Off,
        euStateOff = Off,
        /// <summary>On.</summary>
        On = 2,
        on = On,
        ON = On,
        OnOffState_on = On,
        OnOffState_On = On,
        TRUE = On,
        /// <summary>On, with readiness at the setpoint.</summary>
        AtSet = 3,
    }

    /// <summary>How a column (or a gas source channel) is controlled: flow or pressure, constant or programmed.</summary>
    public enum ColumnFlowModeEnum
    {
        /// <summary>Not defined (the caller asks for the method's mode).</summary>
        NotDefined = None,
        None = 0,
        /// <summary>Pneumatic control off.</summary>
        off = Off,
        FlowModePneumaticsOff = Off,
        Off = 1,
        /// <summary>Constant flow.</summary>
        CFM_ConstantFlow = ConstantFlow,
        euFlowUser = ConstantFlow,
        ConstantFlow = 2,
        /// <summary>Programmed (ramped) flow.</summary>
        FlowProgram = RampedFlow,
        SwitchingFlow = RampedFlow,
        RampedFlow = 3,
        euFlowProgrammed = RampedFlow,
        /// <summary>Constant pressure.</summary>
        CFM_ConstantPressure = ConstantPressure,
        euPressureUser = ConstantPressure,
        PressureMode = ConstantPressure,
        ConstantPressure = 4,
        /// <summary>Programmed (ramped) pressure.</summary>
        CFM_ProgrammedPressure = RampedPressure,
        euPressureProgrammed = RampedPressure,
        RampedPressure = 5,
        SwitchingPressure = RampedPressure,
        numeric = RampedPressure,
    }

    /// <summary>
    /// A pneumatic connection point (column ends, gas source channels, detectors). The nine APC
    /// channels (APC1 + 0..8) and the six PCM channels (pcmAChannelA + 0..5) are consecutive.
    /// </summary>
    public enum PneumaticConnectionEnum
    {
        /// <summary>No connection.</summary>
        Unknown = None,
        Unused = None,
        UnAvailable = None,
        None = 0,
        Invalid = None,
        /// <summary>Front inlet.</summary>
        Inlet1 = FP_Inlet,
        InletA = FP_Inlet,
        FP_Inlet = 1,
        _FRONT_INJ = FP_Inlet,
        Channel1 = FP_Inlet,
        Right = FP_Inlet,
        /// <summary>Back inlet.</summary>
        Inlet2 = BP_Inlet,
        InletB = BP_Inlet,
        _BACK_INJ = BP_Inlet,
        Channel2 = BP_Inlet,
        BP_Inlet = 2,
        Inlet = BP_Inlet,
        /// <summary>APC module 1, channel 1.</summary>
        APC1 = Aux1,
        AuxPressure1 = Aux1,
        Aux1 = 3,
        /// <summary>APC module 1, channel 2.</summary>
        AuxPressure1Carrier = Aux2,
        Aux2 = 4,
        /// <summary>APC module 1, channel 3.</summary>
        AuxPressure1ReferenceGas = Aux3,
        Aux3 = 5,
        /// <summary>APC module 2, channel 1.</summary>
        AuxPressure2 = Aux4,
        Aux4 = 6,
        /// <summary>APC module 2, channel 2.</summary>
        AuxPressure2Carrier = Aux5,
        Aux5 = 7,
        /// <summary>APC module 2, channel 3.</summary>
        AuxPressure2ReferenceGas = Aux6,
        Aux6 = 8,
        /// <summary>APC module 3, channel 1.</summary>
        AuxPressure3 = Aux7,
        Aux7 = 9,
        /// <summary>APC module 3, channel 2.</summary>
        AuxPressure3Carrier = Aux8,
        Aux8 = 10,
        /// <summary>APC module 3, channel 3.</summary>
        AuxPressure3ReferenceGas = Aux9,
        Aux9 = 11,
        /// <summary>PCM module 1, channel A.</summary>
        pcmAChannelA = PCM1A,
        PCM1A = 12,
        PressureControlModule1_Carrier1 = PCM1A,
        /// <summary>PCM module 1, channel B.</summary>
        PCM1B = 13,
        PressureControlModule1_Carrier2 = PCM1B,
        /// <summary>PCM module 2, channel A.</summary>
        PCM2A = 14,
        PressureControlModule2_Carrier1 = PCM2A,
        /// <summary>PCM module 2, channel B.</summary>
        PCM2B = 15,
        PressureControlModule2_Carrier2 = PCM2B,
        /// <summary>PCM module 3, channel A.</summary>
        PCM3A = 16,
        PressureControlModule3_Carrier1 = PCM3A,
        /// <summary>PCM module 3, channel B.</summary>
        PCM3B = 17,
        PressureControlModule3_Carrier2 = PCM3B,
        /// <summary>Front detector.</summary>
        DestFID71FT = _FRONT_DET,
        DetectorLeft = _FRONT_DET,
        _FRONT_DET = 18,
        /// <summary>Back detector.</summary>
        DestFSS2BDET = _BACK_DET,
        _BACK_DET = 19,
        DetectorRight = _BACK_DET,
        /// <summary>Auxiliary detector (valve box).</summary>
        _AUX_DET = 20,
        DestSSVAUX = _AUX_DET,
        /// <summary>A detector, position not given.</summary>
        Detector = 21,
        /// <summary>Mass spectrometer (vacuum outlet).</summary>
        MS = 22,
        /// <summary>Open to the atmosphere.</summary>
        AtmosphericPressure = 23,
        /// <summary>A splitter.</summary>
        Splitter = 24,
        /// <summary>Splitter outlet 1.</summary>
        SS1 = 25,
        /// <summary>Splitter outlet 2.</summary>
        SS2 = 26,
        /// <summary>Connection not defined.</summary>
        Undefined = 27,
    }

    /// <summary>Type of a configured device (inlet, detector, gas source module).</summary>
    public enum DeviceTypeID
    {
        /// <summary>No device (empty slot).</summary>
        NONE = None,
        DeviceTypeNull = None,
        DT_None = None,
        DT_NO_DETECTOR = None,
        Unknown = None,
        None = 0,

        // Inlets
        /// <summary>Split/splitless inlet (the type every split/splitless inlet reports).</summary>
        Splitless = SplitSplitless,
        SSInlet = SplitSplitless,
        SplitSplitless = 1,
        DT_SSInlet = SplitSplitless,
        /// <summary>Split inlet.</summary>
        Split = 2,
        /// <summary>Split inlet, 10:1.</summary>
        Split10to1 = 3,
        /// <summary>Split/splitless inlet, 100 psi.</summary>
        SS100 = 4,
        SSInlet100 = SS100,
        /// <summary>Split/splitless inlet, 100 psi, clean.</summary>
        SS100_Clean = 5,
        /// <summary>Split/splitless inlet, 150 psi.</summary>
        SS150 = 6,
        SSInlet150 = SS150,
        /// <summary>Programmed temperature vaporizing inlet (cold split/splitless).</summary>
        ProgramTempVap = PTV,
        PTV = 7,
        DT_ColdSplitSplitlesInlet = PTV,
        PTV_GC = PTV,
        /// <summary>Second-generation PTV inlet.</summary>
        PTV2 = 8,
        ProgramTempVap2 = PTV2,
        /// <summary>Cool on-column inlet.</summary>
        ColdOnColumn = CoolOnColumn,
        COC = CoolOnColumn,
        CoolOnColumn = 9,
        DT_ColdOnColumnInlet = CoolOnColumn,
        /// <summary>Cool on-column inlet, mid-point.</summary>
        COC_MidPoint = 10,
        /// <summary>Purged packed inlet.</summary>
        Purged_Packed = PurgedPacked,
        PP = PurgedPacked,
        DT_PackedInlet = PurgedPacked,
        PurgedPacked = 11,
        /// <summary>Purged packed inlet, FSI.</summary>
        PurgedPacked_FSI = 12,
        /// <summary>Purged packed inlet (Zen).</summary>
        PPZ = ZenPack,
        ZenPack = 13,
        /// <summary>Split/splitless inlet (Zen).</summary>
        SSZ = ZenSplit,
        ZenSplit = 14,
        /// <summary>Multimode inlet.</summary>
        ProgrammableMultimode = Multimode,
        Multimode = 15,
        MMI = Multimode,
        DT_ColdOnColumnInlet_EPC = Multimode,
        /// <summary>Multimode inlet, variant C.</summary>
        Multimode_C = 16,
        /// <summary>Multimode inlet, variant D.</summary>
        Multimode_D = 17,
        /// <summary>Multimode inlet, variant F.</summary>
        Multimode_F = 18,
        /// <summary>Multimode inlet, AA.</summary>
        MMI_AA = 19,
        /// <summary>Multimode inlet, AA insert.</summary>
        MMI_AA_Insert = 20,
        /// <summary>Volatiles interface.</summary>
        Volatiles_HTS = VolatilesInterface,
        VI = VolatilesInterface,
        VolatilesInterface = 21,
        DT_GC_CAP_EPC = VolatilesInterface,
        /// <summary>Custom inlet.</summary>
        CustomInlet = 22,
        /// <summary>Auxiliary inlet.</summary>
        AuxInlet = 23,
        /// <summary>Classic inlet.</summary>
        Classic = 24,
        /// <summary>Compressible inlet.</summary>
        Compressible = 25,
        /// <summary>WSTFA inlet.</summary>
        WSTFA = 26,
        /// <summary>Packed inlet with EPC.</summary>
        DT_PackedInlet_EPC = 27,
        /// <summary>PTFE inlet.</summary>
        DT_PTFE = 28,
        /// <summary>Purged PTFE inlet.</summary>
        DT_PTFE_Purged = 29,
        /// <summary>Purged split/splitless inlet (synthesized as the purged PTFE type).</summary>
        DT_SSInlet_Purged = 30,
        /// <summary>Capillary inlet.</summary>
        DT_GC_CAP = 31,
        /// <summary>Capillary inlet, on-column (synthesized as the capillary type).</summary>
        DT_GC_CAP_COC = 32,
        /// <summary>SWL inlet (synthesized as an empty slot).</summary>
        DT_GC_SWL = 33,
        /// <summary>Split/splitless (synthesized as an empty slot).</summary>
        DT_Split_Splitless = 34,

        // Gas source modules
        /// <summary>Auxiliary pressure controller.</summary>
        APC = 40,
        auxPressureController = APC,
        /// <summary>Pneumatic control module.</summary>
        PCM = 41,
        pcm = PCM,
        AuxControl = PCM,
        /// <summary>Triple-quad collision cell gas module.</summary>
        QQQ = 42,
        QQQQuad = QQQ,

        // Detectors
        /// <summary>Flame ionization detector.</summary>
        DeviceTypeFID = FID,
        FID = 50,
        DT_FID = FID,
        FID2_350 = FID,
        /// <summary>FID, Plus.</summary>
        FIDPlus = 51,
        /// <summary>FID, BigBaker.</summary>
        FIDBigBaker = 52,
        /// <summary>FID, 1E12.</summary>
        DeviceTypeFID1E12 = 53,
        /// <summary>Thermal conductivity detector.</summary>
        DeviceTypeTCD = TCD,
        TCD = 54,
        TCD_Analytical = TCD,
        /// <summary>TCD, analytical X.</summary>
        TCD_Analytical_X = 55,
        /// <summary>Dual TCD.</summary>
        TCD_Dual = 56,
        /// <summary>Combined detector (synthesized as FID on both signals).</summary>
        DT_TCD_COMBI = 57,
        /// <summary>Nitrogen-phosphorus detector.</summary>
        DeviceTypeNPD = NPD,
        NPD = 58,
        NPD_High = NPD,
        /// <summary>Nitrogen selective detector.</summary>
        DeviceTypeNSD = 59,
        /// <summary>Electron capture detector.</summary>
        DeviceTypeECD = 60,
        /// <summary>ECD, high.</summary>
        ECD_High = 61,
        /// <summary>ECD, low.</summary>
        ECD_Low = 62,
        /// <summary>Flame photometric detector (single).</summary>
        DeviceTypeFPD = FPD,
        FPD = 63,
        SingleFPD = FPD,
        /// <summary>Dual FPD.</summary>
        DualFPD = 64,
        /// <summary>FPD Plus.</summary>
        FPD_Plus = 65,
        /// <summary>Pulsed FPD.</summary>
        DeviceTypePFPD = 66,
        /// <summary>Sulfur chemiluminescence detector.</summary>
        SCD = 67,
        DeviceTypeSCD = SCD,
        /// <summary>Nitrogen chemiluminescence detector.</summary>
        NCD = 68,
        /// <summary>Mass spectrometer.</summary>
        MS = 69,
        MSD = MS,
        /// <summary>Mass spectrometer, quad.</summary>
        MSD_Quad = 70,
        /// <summary>Analog input board (auxiliary detector 1).</summary>
        DeviceTypeAIB = 71,
        AuxDetector1 = DeviceTypeAIB,
        /// <summary>Auxiliary detector 2.</summary>
        AuxDetector2 = 72,
    }

    /// <summary>A gas.</summary>
    public enum GasID
    {
        /// <summary>No gas (or unknown).</summary>
        GASNONE = None,
        None = 0,
        unknown = None,
        Unknown = None,
        /// <summary>Helium.</summary>
        HE = Helium,
        Helium = 1,
        Gs_Helium = Helium,
        /// <summary>Hydrogen.</summary>
        Hydrogen = 2,
        Gs_Hydrogen = Hydrogen,
        H2 = Hydrogen,
        /// <summary>Nitrogen.</summary>
        Nitrogen = 3,
        N2 = Nitrogen,
        Gs_Nitrogen = Nitrogen,
        /// <summary>Argon.</summary>
        AR = 4,
        /// <summary>Argon/methane.</summary>
        ArgonMethane = 5,
        /// <summary>Air.</summary>
        Gs_Air = Air,
        Air = 6,
        /// <summary>High-purity helium.</summary>
        HP_Helium = 7,
        /// <summary>Gas not available (collision cell with several gases).</summary>
        NonAvailable = 8,
    }

    /// <summary>Module part of a signal source.</summary>
    public enum SignalSourceModuleID
    {
        /// <summary>No signal.</summary>
        none = NoSignal,
        ssmNoSignalSource = NoSignal,
        NoSignal = 0,
        _UNDEFINED = NoSignal,
        Invalid = NoSignal,
        Unknown = NoSignal,
        /// <summary>Front detector signal 1.</summary>
        Det1Signal = 1,
        /// <summary>Front detector signal 1, second form.</summary>
        Det1Signal2 = 2,
        /// <summary>Front detector signal 2.</summary>
        Det2Signal = 3,
        /// <summary>Front detector, signal 1 minus signal 2.</summary>
        Det1MinusDet2 = 4,
        /// <summary>Back detector signal 1.</summary>
        Det3Signal = 5,
        /// <summary>Back detector signal 2.</summary>
        Det4Signal = 6,
        /// <summary>Back detector, signal 1 minus signal 2.</summary>
        Det3MinusDet4 = 7,
        /// <summary>Aux detector signal.</summary>
        AuxSignal = 8,
        /// <summary>Aux detector 2 signal.</summary>
        Aux2Signal = 9,
        /// <summary>Front detector module.</summary>
        FrontDetector = 10,
        /// <summary>Back detector module.</summary>
        BackDetector = 11,
        /// <summary>Aux detector 1 module.</summary>
        Aux1Detector = 12,
        /// <summary>Aux detector 2 module.</summary>
        Aux2Detector = 13,
        /// <summary>A detector.</summary>
        DET = 14,
        /// <summary>ECD.</summary>
        ECD = 15,
        /// <summary>FID.</summary>
        FID = 16,
        /// <summary>FID/FID.</summary>
        FIDFID = 17,
        /// <summary>FPD.</summary>
        FPD = 18,
        /// <summary>NCD.</summary>
        NCD = 19,
        /// <summary>NPD.</summary>
        NPD = 20,
        /// <summary>MSD.</summary>
        MSD = 21,
        /// <summary>PDHID.</summary>
        PDHID = 22,
        /// <summary>HND.</summary>
        HND = 23,
        /// <summary>Inlet.</summary>
        Inlet = 24,
        /// <summary>Front inlet pressure.</summary>
        InletPressureFront = 25,
        /// <summary>Back inlet pressure.</summary>
        InletPressureBack = 26,
        /// <summary>Inlet flow.</summary>
        INLET_FLOW = 27,
        /// <summary>Inlet FT1.</summary>
        INLET_FT1 = 28,
        /// <summary>Inlet FT2.</summary>
        INLET_FT2 = 29,
        /// <summary>Inlet VT.</summary>
        INLET_VT = 30,
        /// <summary>Oven.</summary>
        Oven = 31,
        /// <summary>Column.</summary>
        Column = 32,
        /// <summary>Column compensation 1.</summary>
        ColumnComp1 = 33,
        /// <summary>Column compensation 2.</summary>
        ColumnComp2 = 34,
        /// <summary>LTM zone temperature.</summary>
        LTMZoneTemperature = 35,
        /// <summary>APC module 1.</summary>
        APCAux1 = 36,
        /// <summary>APC module 2.</summary>
        APCAux2 = 37,
        /// <summary>APC module 3.</summary>
        APCAux3 = 38,
        /// <summary>PCM module 1.</summary>
        ssmDetectorPCM1 = 39,
        /// <summary>PCM module 2.</summary>
        ssmDetectorPCM2 = 40,
        /// <summary>PCM module 3.</summary>
        ssmDetectorPCM3 = 41,
        /// <summary>Thermal aux 1.</summary>
        THERMAL_AUX_1 = 42,
        /// <summary>Thermal aux 2.</summary>
        THERMAL_AUX_2 = 43,
        /// <summary>Thermal aux 3.</summary>
        THERMAL_AUX_3 = 44,
        /// <summary>Valve box heater 1.</summary>
        _VALVEB0_HEATER0 = 45,
        /// <summary>Valve box heater 2.</summary>
        _VALVEB0_HEATER1 = 46,
        /// <summary>Headspace.</summary>
        Headspace = 47,
        /// <summary>Front headspace.</summary>
        _GC_FRONT_HEADSPACE = 48,
        /// <summary>Back headspace.</summary>
        _GC_BACK_HEADSPACE = 49,
        /// <summary>Hydrogen sensor.</summary>
        _GC_HYDROGEN_SENSOR = 50,
        /// <summary>Time.</summary>
        TIME = 51,
        /// <summary>Solvent delay.</summary>
        SOLVENTDELAY = 52,
    }

    /// <summary>Position (kind) of a thermal aux heater.</summary>
    public enum PositionID
    {
        /// <summary>No heater.</summary>
        None = 0,
        NONE = None,
        /// <summary>Thermal aux 1.</summary>
        THERMAL_AUX_1 = 1,
        /// <summary>Thermal aux 2.</summary>
        THERMAL_AUX_2 = 2,
        /// <summary>Thermal aux 3.</summary>
        TAUX3 = 3,
        /// <summary>Thermal aux, aux.</summary>
        TAUX_Aux = 4,
        /// <summary>Aux temperature aux 1.</summary>
        AuxTempAux1 = 5,
        /// <summary>Low temperature aux 1.</summary>
        LowTempAux1 = 6,
        /// <summary>Low temperature aux 2.</summary>
        LowTempAux2 = 7,
        /// <summary>AED transfer line.</summary>
        AED_TRANSFER_LINE = 8,
        /// <summary>MSD transfer line.</summary>
        MSD_TRANSFER_LINE = 9,
        /// <summary>Ion trap transfer line.</summary>
        IONTRAP_TRANSFER_LINE = 10,
        /// <summary>Nickel catalyst tube.</summary>
        NICKEL_CATALYST_TUBE = 11,
        /// <summary>User defined.</summary>
        USER_DEFINED = 12,
        /// <summary>5975 GC/MS.</summary>
        GC5975 = 13,
        /// <summary>Riptide.</summary>
        Riptide = 14,
        /// <summary>Position 8.</summary>
        p8 = 15,
        /// <summary>Position 13.</summary>
        p13 = 16,
        /// <summary>Thermal aux, FID 1A.</summary>
        TAUX_FID1A = 17,
        /// <summary>Thermal aux, FID 1B.</summary>
        TAUX_FID1B = 18,
        /// <summary>Thermal aux, FID 2A.</summary>
        TAUX_FID2A = 19,
        /// <summary>Thermal aux, FID 2B.</summary>
        TAUX_FID2B = 20,
        /// <summary>Thermal aux, MSD 1A.</summary>
        TAUX_MSD1A = 21,
        /// <summary>Thermal aux, MSD 1B.</summary>
        TAUX_MSD1B = 22,
        /// <summary>Thermal aux, NPD.</summary>
        TAUX_NPD = 23,
        /// <summary>Thermal aux, ECD 1A.</summary>
        TAUX_ECD1A = 24,
        /// <summary>Thermal aux, ECD 2A.</summary>
        TAUX_ECD2A = 25,
        /// <summary>Thermal aux, ECD 3A.</summary>
        TAUX_ECD3A = 26,
    }

    /// <summary>Type of a valve.</summary>
    public enum ValveType
    {
        /// <summary>No valve (the setup dialog sends SixPortThreePosition for "not chosen").</summary>
        SixPortThreePosition = None,
        None = 0,
        /// <summary>Gas sampling valve.</summary>
        gasSampling = GasSampling,
        GasSampling = 1,
        GSV = GasSampling,
        /// <summary>Liquid sampling valve.</summary>
        LiquidSampling = 2,
        /// <summary>Multiposition valve.</summary>
        Multiposition = 3,
        MPV = Multiposition,
        /// <summary>Switching valve.</summary>
        Switching = 4,
        /// <summary>Remote valve.</summary>
        Remote = 5,
        /// <summary>Other valve.</summary>
        Other = 6,
        /// <summary>IT valve.</summary>
        IT = 7,
        /// <summary>Dual three-port valve.</summary>
        DualThreePort = 8,
        /// <summary>Dual plus one valve.</summary>
        DualPlus1 = 9,
        /// <summary>TCD valve.</summary>
        TCD = 10,
        /// <summary>Classic GC valve.</summary>
        GC_Classic = 11,
        /// <summary>Mini sample station.</summary>
        MSS = 12,
    }

    /// <summary>A thermal zone (heater) of the instrument.</summary>
    public enum ThermalZoneID
    {
        /// <summary>The oven.</summary>
        OVEN = Oven,
        Oven = 0,
        /// <summary>Thermal aux zone 1 (aux heater 0).</summary>
        Aux1 = _AUX0,
        _AUX0 = 1,
        ANGLEDRIFTTUBE = _AUX0,
        /// <summary>Thermal aux zone 2 (aux heater 1).</summary>
        _AUX1 = 2,
        LOOP1 = _AUX1,
        /// <summary>Thermal aux zone 3 (aux heater 2).</summary>
        _AUX2 = 3,
        LOOP2 = _AUX2,
        /// <summary>Thermal aux zone 4 (aux heater 3).</summary>
        Aux4 = 4,
        CHEMICALTRAP = Aux4,
        /// <summary>LTM zone 1.</summary>
        ThermalZoneIDZ1 = 5,
        /// <summary>LTM zone 2.</summary>
        ThermalZoneIDZ2 = 6,
        /// <summary>Valve zone 1.</summary>
        Valve1 = 7,
        /// <summary>Valve zone 2.</summary>
        Valve2 = 8,
    }

    /// <summary>Signal events of a run (values as in the contract XML; 0 is the signal delay).</summary>
    public enum SignalEvents
    {
        /// <summary>Signal delay.</summary>
        SignalDelayCalc = 0,
        /// <summary>Freeze the signal.</summary>
        Freeze = 1,
        /// <summary>Resume the signal.</summary>
        Resume = 2,
        /// <summary>Zero the signal.</summary>
        Zero = 3,
        ZeroSignal = Zero,
        /// <summary>Switch to front detector signal 1.</summary>
        Det1Signal = 4,
        /// <summary>Switch to front detector signal 2.</summary>
        Det2Signal = 5,
        /// <summary>Switch to front detector signal 1 minus 2.</summary>
        Det1MinusDet2 = 6,
        /// <summary>Switch to back detector signal 1.</summary>
        Det3Signal = 7,
        /// <summary>Switch to back detector signal 2.</summary>
        Det4Signal = 8,
        /// <summary>Switch to back detector signal 1 minus 2.</summary>
        Det3MinusDet4 = 9,
        /// <summary>Switch to the aux detector signal.</summary>
        DetAuxSignal = 10,
        /// <summary>Switch to the aux detector 2 signal.</summary>
        DetAux2Signal = 11,
        /// <summary>Reverse the signal sign.</summary>
        ReverseSignalSign = 13,
        /// <summary>Hydrogen sensor flow.</summary>
        HydrogenSensorFlow = 14,
    }

    /// <summary>Control mode of a PCM channel.</summary>
    public enum PressureControlModeID
    {
        /// <summary>Not defined.</summary>
        Undefined = 0,
        /// <summary>Back pressure.</summary>
        BackPressure = 1,
        /// <summary>Forward flow.</summary>
        ForwardFlow = 2,
        /// <summary>Forward pressure.</summary>
        ForwardPressure = 3,
        /// <summary>Column.</summary>
        Column = 4,
        /// <summary>QQQ.</summary>
        QQQ = 5,
    }

    /// <summary>Pneumatic control mode of an inlet.</summary>
    public enum PneumaticControlMode
    {
        /// <summary>Pressure control.</summary>
        AP_Pressure = Pressure,
        Pressure = 0,
        /// <summary>Flow control.</summary>
        AP_Flow = Flow,
        Flow = 1,
        ConstantFlow = Flow,
        Constant_Flow = Flow,
        /// <summary>Split control.</summary>
        Split = 2,
    }

    /// <summary>Type of the oven.</summary>
    public enum OvenType
    {
        /// <summary>Analytical oven.</summary>
        Analytical = 0,
    }

    /// <summary>Configuration of the mini sample station.</summary>
    public enum MSSConfigEnum
    {
        /// <summary>Classic.</summary>
        Classic = 0,
        /// <summary>Enhanced.</summary>
        Enhanced = 1,
        /// <summary>Entry.</summary>
        Entry = 2,
        /// <summary>Micro GC.</summary>
        MicroGC = 3,
        /// <summary>Vacuum.</summary>
        Vacuum = 4,
    }

    /// <summary>Operation mode of an inlet.</summary>
    public enum InletMethodSetpointsOperationMode
    {
        /// <summary>Normal.</summary>
        Normal = 0,
        /// <summary>Split.</summary>
        SPLIT = Split,
        Split = 1,
        /// <summary>Pulsed split.</summary>
        PulsedSplit = 2,
        /// <summary>Splitless.</summary>
        Splitless = 3,
        SplitlessPurge = Splitless,
        /// <summary>Pulsed splitless.</summary>
        PulsedSplitless = 4,
        /// <summary>Splitless with internal split vent.</summary>
        SplitlessInternalSplitVent = 5,
        /// <summary>Volatiles inlet purged splitless.</summary>
        VolatilesInletPurgedSplitless = 6,
        /// <summary>Solvent vent.</summary>
        VENT = Vent,
        Vent = 7,
        VentFill2 = Vent,
        Multimode = Vent,
        /// <summary>Software flow.</summary>
        SoftwareFlow = 8,
    }

    /// <summary>Type of a run-time event.</summary>
    public enum EventType
    {
        /// <summary>Analog output 0.</summary>
        AnalogOutput0 = 0,
        /// <summary>Analog output 1.</summary>
        AnalogOutput1 = 1,
        /// <summary>Analog output 2.</summary>
        AnalogOutput2 = 2,
        /// <summary>APC run mode.</summary>
        ApcRunMode = 3,
        /// <summary>Clock clamp.</summary>
        ClockClamp = 4,
        /// <summary>Cryo flow A.</summary>
        CryoFlowA = 5,
        /// <summary>Cryo flow B.</summary>
        CryoFlowB = 6,
        /// <summary>Detector run mode.</summary>
        DetectorRunMode = 7,
        /// <summary>End of run.</summary>
        EndOfRun = 8,
        /// <summary>Flow A split.</summary>
        FlowASplit = 9,
        /// <summary>Flow B split.</summary>
        FlowBSplit = 10,
        /// <summary>Front inlet.</summary>
        FrontInlet = 11,
        /// <summary>Liquid volume.</summary>
        LiquidVolume = 12,
        /// <summary>Load/clean.</summary>
        Load_Clean = 13,
        /// <summary>Low-level aux detector signal.</summary>
        LowLevelAuxDetSignal = 14,
        /// <summary>Low-level back detector signal.</summary>
        LowLevelBackDetSignal = 15,
        /// <summary>Low-level front detector signal.</summary>
        LowLevelFrontDetSignal = 16,
        /// <summary>Migen split.</summary>
        MigenSplit = 17,
        /// <summary>Module message.</summary>
        ModuleMessage = 18,
        /// <summary>Multiposition valve.</summary>
        MultiPositionValve = 19,
        /// <summary>Oven temperature.</summary>
        OvenTemp = 20,
        /// <summary>Pressure.</summary>
        Pressure = 21,
        /// <summary>Thermal aux.</summary>
        ThermalAux = 22,
        /// <summary>Valve.</summary>
        Valve = 23,
    }

    /// <summary>When the instrument keyboard is locked.</summary>
    public enum KeyboardLockOptions
    {
        /// <summary>Never locked.</summary>
        Unlocked = 0,
        /// <summary>Always locked.</summary>
        Requested = 1,
        /// <summary>Locked while a method runs.</summary>
        RunningMethod = 2,
    }

    /// <summary>Type of a headspace sampler.</summary>
    public enum HeadspaceType
    {
        /// <summary>External.</summary>
        HS_AGILENT_EXT = 0,
        /// <summary>Internal.</summary>
        HS_AGILENT_INT = 1,
    }

    /// <summary>Communication state of a headspace sampler.</summary>
    public enum HeadspaceCommunicationState
    {
        /// <summary>Running.</summary>
        _DCOMM_RUNNING = 0,
    }

    /// <summary>Signal part of a signal source.</summary>
    public enum SignalSourceSignalID
    {
        /// <summary>No signal.</summary>
        None = 0,
        /// <summary>Signal 1.</summary>
        Signal1 = 1,
        /// <summary>Temperature.</summary>
        Temperature = 2,
        /// <summary>Temperature, Celsius.</summary>
        TemperatureC = 3,
        /// <summary>LTM minimum temperature.</summary>
        LTMMinTemp = 4,
        /// <summary>LTM maximum temperature.</summary>
        LTMMaxTemp = 5,
        /// <summary>QQQ counts.</summary>
        QQQ_Counts = 6,
        /// <summary>Setpoint.</summary>
        _SETPOINT = 7,
        /// <summary>Current.</summary>
        _CURRENT = 8,
        /// <summary>Drive.</summary>
        _DRIVE = 9,
        /// <summary>Temperature (thermal system).</summary>
        _TEMPERATURE = 10,
        /// <summary>Flow.</summary>
        _GC_FLOW = 11,
        /// <summary>Pressure.</summary>
        _GC_PRESSURE = 12,
        /// <summary>SST flow.</summary>
        _GC_SST_FLOW = 13,
        /// <summary>SS valve mode.</summary>
        _SS_VALVE_MODE = 14,
    }

    /// <summary>Subsystem part of a signal source.</summary>
    public enum SignalSourceSubSystemID
    {
        /// <summary>No subsystem.</summary>
        None = 0,
        /// <summary>Pressure.</summary>
        Pressure = 1,
        pressure = Pressure,
        ssysPressure = Pressure,
        /// <summary>Flow.</summary>
        FLOW = 2,
        ssysFlow = FLOW,
        /// <summary>Pressure control.</summary>
        PressureControl = 3,
        /// <summary>Flow control.</summary>
        FlowControl = 4,
        /// <summary>Flow/pressure sensor.</summary>
        FlowPressureSensor = 5,
        /// <summary>Gas 1 pressure.</summary>
        Gas1Pressure = 6,
        /// <summary>Gas 1 flow.</summary>
        Gas1Flow = 7,
        /// <summary>Detector 1.</summary>
        Detector1 = 8,
        /// <summary>Heater 1.</summary>
        Heater1 = 9,
        /// <summary>Heater window.</summary>
        HTRWindow = 10,
        /// <summary>Auxiliary temperature control.</summary>
        AuxillaryTemperatureControl = 11,
        /// <summary>Device heater sensor.</summary>
        DeviceHeaterSensor = 12,
        /// <summary>ECM sensor.</summary>
        ECM_Sensor = 13,
        /// <summary>QQQ.</summary>
        QQQ = 14,
        /// <summary>Thermal system.</summary>
        _THERMAL_SYSTEM = 15,
        /// <summary>Gas library 0.</summary>
        _GASLIB0 = 16,
        /// <summary>Gas library 1.</summary>
        _GASLIB1 = 17,
        /// <summary>Safety.</summary>
        _SAFETY = 18,
    }

    /// <summary>Validity of a column tag.</summary>
    public enum TagValidity
    {
        /// <summary>Valid.</summary>
        Valid = 0,
    }

    /// <summary>Action taken when a counter reaches a threshold.</summary>
    public enum CounterActionID
    {
        /// <summary>Send an e-mail.</summary>
        Email = 0,
        /// <summary>Stop.</summary>
        Stop = 1,
    }

    /// <summary>Kind of an early maintenance counter.</summary>
    public enum CounterTypeID
    {
        /// <summary>Flame.</summary>
        Flame = 0,
        /// <summary>Liner.</summary>
        Liner = 1,
    }

    /// <summary>Type of cryogenic cooling.</summary>
    public enum CryoTypeID
    {
        /// <summary>No cryo.</summary>
        NONE = None,
        None = 0,
        /// <summary>Liquid CO2.</summary>
        Co2 = CO2,
        CT_LiquidCO2 = CO2,
        CO2 = 1,
        /// <summary>Liquid N2.</summary>
        LN2 = 2,
        /// <summary>N2O.</summary>
        N2O = 3,
        /// <summary>Combination.</summary>
        CT_Combo = 4,
        /// <summary>Unknown.</summary>
        UNKNOWN = 5,
        /// <summary>Not valid for systems before revision F.</summary>
        Not_Valid_For_Systems_Prior_To_Rev_F = 6,
    }

    /// <summary>State of a detector (the "on" variants the detectors use).</summary>
    public enum DetectorMethodSetpointsState
    {
        /// <summary>On.</summary>
        On2 = on,
        on = 0,
        /// <summary>On, negative polarity.</summary>
        on_negative = 1,
        /// <summary>On at setpoint.</summary>
        onAtset = 2,
    }

    /// <summary>Operation mode of the mini sample station.</summary>
    public enum MSSOperationModeEnum
    {
        /// <summary>Sample.</summary>
        Sample = 0,
        /// <summary>Prepare.</summary>
        Prepare = 1,
        /// <summary>Condition.</summary>
        Condition = 2,
        /// <summary>SIM.</summary>
        SIM = 3,
    }

    /// <summary>Injection mode of the sampler.</summary>
    public enum ALSInjModeEnum
    {
        /// <summary>Normal.</summary>
        Normal = 0,
        /// <summary>Multiple injections.</summary>
        Multiple = 1,
        /// <summary>Layered.</summary>
        Layer = 2,
    }

    /// <summary>How a column's dimensions were calibrated.</summary>
    public enum CalibrationModeID
    {
        /// <summary>Unknown.</summary>
        Unknown = 0,
        /// <summary>Not calibrated.</summary>
        Uncalibrated = 1,
        /// <summary>Length only.</summary>
        LengthOnly = 2,
        /// <summary>Diameter only.</summary>
        DiameterOnly = 3,
        /// <summary>Length and diameter.</summary>
        LengthAndDiameter = 4,
    }

    /// <summary>Action of an instrument schedule entry.</summary>
    public enum InstrumentScheduleOperationType
    {
        /// <summary>Go to sleep.</summary>
        SLEEP = 0,
        /// <summary>Wake up.</summary>
        WAKE = 1,
        wake = WAKE,
    }

    /// <summary>Mains voltage.</summary>
    public enum ACVoltageID
    {
        /// <summary>220 V.</summary>
        Volts220 = 0,
    }

    /// <summary>Barcode symbology of the sampler's reader.</summary>
    public enum ALSBarcodeSymEnum
    {
        /// <summary>EAN-13.</summary>
        ALS_EAN13 = 0,
    }

    /// <summary>Number of sample stops of an injector.</summary>
    public enum NumberOfStops
    {
        /// <summary>Two.</summary>
        TWO = 0,
    }

    /// <summary>Pressure units of the instrument.</summary>
    public enum PressureUnitsEnum
    {
        /// <summary>Kilopascal.</summary>
        kPa = 0,
    }

    /// <summary>Label tag of a module.</summary>
    public enum LabelTag
    {
        /// <summary>APC gas 0.</summary>
        APCGas0 = 0,
    }

    /// <summary>What a sequence does on a sampler error.</summary>
    public enum SequenceAction
    {
        /// <summary>Continue.</summary>
        Continue = 0,
        /// <summary>Pause.</summary>
        Pause = 1,
        /// <summary>Skip.</summary>
        Skip = 2,
        /// <summary>Abort.</summary>
        Abort = 3,
    }
}
