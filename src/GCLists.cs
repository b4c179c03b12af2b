using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.GCModel
{
    public static class GCLists
    {
        public static string[] OffOn { get; set; }
        public static string[] AOSignals() { throw new System.NotImplementedException(); }
        public enum DetectorFlows
        {
            Fuel = 0,
            Makeup = 1,
            Utility = 2,
        }
        public static class GasIds
        {
            public static string Display(GasID p0) { throw new System.NotImplementedException(); }
        }
        public static class PositionIds
        {
            public static string Display(PositionID p0) { throw new System.NotImplementedException(); }
        }
        public static class SignalModuleIds
        {
            public static string Display(SignalSourceModuleID p0) { throw new System.NotImplementedException(); }
        }
        public static class NumberOfStopsIds
        {
            public static string Display(NumberOfStops p0) { throw new System.NotImplementedException(); }
        }
        public static class SignalSubSystemIds
        {
            public static string Display(SignalSourceSubSystemID p0) { throw new System.NotImplementedException(); }
        }
        public static class SignalIds
        {
            public static string Display(SignalSourceSignalID p0) { throw new System.NotImplementedException(); }
        }
        public static class DeviceTypeIds
        {
            public static string Display(DeviceTypeID p0) { throw new System.NotImplementedException(); }
        }
        public static class ConnectionIds
        {
            public static string Display(PneumaticConnectionEnum p0) { throw new System.NotImplementedException(); }
        }
        public static class ValveTypeIds
        {
            public static string Display(ValveType p0) { throw new System.NotImplementedException(); }
        }
        public static class OnOffIds
        {
            public static string Display(OnOffState p0) { throw new System.NotImplementedException(); }
        }
        public static class TAuxName
        {
            public static string Display(ThermalZoneID p0) { throw new System.NotImplementedException(); }
        }
        public static class PressureControlModeIds
        {
            public static string Display(PressureControlModeID p0) { throw new System.NotImplementedException(); }
        }
        public static class ColumnFlowModes
        {
            public static string Display(ColumnFlowModeEnum p0) { throw new System.NotImplementedException(); }
        }
        public static class ACVoltageIds
        {
            public static string Display(ACVoltageID p0) { throw new System.NotImplementedException(); }
        }
        public static class OvenTypeIds
        {
            public static string Display(OvenType p0) { throw new System.NotImplementedException(); }
        }
        public static class CryoTypeIds
        {
            public static string Display(CryoTypeID p0) { throw new System.NotImplementedException(); }
        }
        public static class DetectorFlowIds
        {
            public static string Display(GCLists.DetectorFlows p0) { throw new System.NotImplementedException(); }
        }
        public static class EventName
        {
            public static string Display(EventType p0) { throw new System.NotImplementedException(); }
        }
    }
}
