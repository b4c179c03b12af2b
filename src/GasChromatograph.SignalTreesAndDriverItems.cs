/*
 * Builds the tree of selectable signal sources for the chromatograph, and routes dotted string ids
 * to its components to read and write driver values. A tree node with an Item is a selectable
 * signal, and a node with Branches is a group. Helper builders make heater, pneumatics, flow,
 * headspace and hydrogen-sensor groups. GetSupportedSignals and GetSignalsMenu walk SignalsTree
 * into a flat list or a WinForms menu. The Get/SetDriverItem overloads parse an id with
 * ParseItemId and choose a component by its first segment, usually with an instance lookup on the
 * second. They then pass the whole segment array to that component. Null, index and key exceptions
 * raised during dispatch are caught, so a get returns its sentinel and a set leaves the state as
 * it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.GC;
using Client = Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    public partial class GasChromatograph : GCComponent, IDisposable
    {
        #region gather all the signal source data
        /// <summary>
        /// Returns a list with exactly one group, the hydrogen sensor, whatever the configuration.
        /// The group has three leaves: flow, valve mode and SST flow. All three use the safety
        /// subsystem and P3 0, and differ only in P2.
        /// </summary>
        private IEnumerable<GTreeNode<Client.SignalSourceInfo>> CreateHydrogenSensorSignals()
        {
            List<GTreeNode<Client.SignalSourceInfo>> groups = new List<GTreeNode<Client.SignalSourceInfo>>();

            GTreeNode<Client.SignalSourceInfo> sensor = new GTreeNode<Client.SignalSourceInfo>();
            // The group's display text comes from the module-id display list. Leaf texts come from
            // the signal-id list, so menu labels follow those lists.
            sensor.Text = GCLists.SignalModuleIds.Display(Client.SignalSourceModuleID._GC_HYDROGEN_SENSOR);
            sensor.Branches = new List<GTreeNode<Client.SignalSourceInfo>>();
            sensor.Branches.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._GC_FLOW),
                Item = new Client.SignalSourceInfo
                {
                    P0 = Client.SignalSourceModuleID._GC_HYDROGEN_SENSOR,
                    P1 = Client.SignalSourceSubSystemID._SAFETY,
                    P2 = Client.SignalSourceSignalID._GC_FLOW,
                    P3 = 0
                }
            });
            sensor.Branches.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._SS_VALVE_MODE),
                Item = new Client.SignalSourceInfo
                {
                    P0 = Client.SignalSourceModuleID._GC_HYDROGEN_SENSOR,
                    P1 = Client.SignalSourceSubSystemID._SAFETY,
                    P2 = Client.SignalSourceSignalID._SS_VALVE_MODE,
                    P3 = 0
                }
            });
            sensor.Branches.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._GC_SST_FLOW),
                Item = new Client.SignalSourceInfo
                {
                    P0 = Client.SignalSourceModuleID._GC_HYDROGEN_SENSOR,
                    P1 = Client.SignalSourceSubSystemID._SAFETY,
                    P2 = Client.SignalSourceSignalID._GC_SST_FLOW,
                    P3 = 0
                }
            });
            groups.Add(sensor);

            return groups;
        }

        /// <summary>
        /// Checks the front and back headspace separately. A side is added only if it is present,
        /// its type is Agilent external or internal, DCOMM is enabled and its status is running.
        /// Front is passed as position 0 and back as position 1, so the front group comes before
        /// the back group. If neither side qualifies, the list is empty. A null
        /// headspaceConfiguration throws when .Front is read.
        /// </summary>
        private IEnumerable<GTreeNode<Client.SignalSourceInfo>> CreateHeadspaceSignals(Client.HeadspaceConfiguration headspaceConfiguration)
        {
            List<GTreeNode<Client.SignalSourceInfo>> groups = new List<GTreeNode<Client.SignalSourceInfo>>();

            // front
            if (
                (null != headspaceConfiguration.Front)
                && ((headspaceConfiguration.Front.Type == Client.HeadspaceType.HS_AGILENT_EXT) || (headspaceConfiguration.Front.Type == Client.HeadspaceType.HS_AGILENT_INT))
                && (headspaceConfiguration.Front.DCOMMEnabled && (headspaceConfiguration.Front.Status == Client.HeadspaceCommunicationState._DCOMM_RUNNING))
                )
            {
                // accumulate the headspace data
                ListAccumulate(groups, CreateHeadspaceSignals(headspaceConfiguration.Front, 0));
            }

            // back
            if (
                (null != headspaceConfiguration.Back)
                && ((headspaceConfiguration.Back.Type == Client.HeadspaceType.HS_AGILENT_EXT) || (headspaceConfiguration.Back.Type == Client.HeadspaceType.HS_AGILENT_INT))
                && (headspaceConfiguration.Back.DCOMMEnabled && (headspaceConfiguration.Back.Status == Client.HeadspaceCommunicationState._DCOMM_RUNNING))
                )
            {
                // accumulate the headspace data
                ListAccumulate(groups, CreateHeadspaceSignals(headspaceConfiguration.Back, 1));
            }

            return groups;
        }

        /// <summary>
        /// Builds one headspace group with two leaves. Flow uses subsystem _GASLIB1 and pressure
        /// uses _GASLIB0. Both use signal _SETPOINT and P3 0. Leaf texts come from u18N rather than
        /// the signal-id display list.
        /// </summary>
        private GTreeNode<Client.SignalSourceInfo> CreateHeadspaceSignals(Client.HeadspaceInformation headspaceInformation, int position)
        {
            // Returns null for any type other than the two Agilent types. The caller above has
            // already checked the type, so on its paths this branch is not taken.
            if (((Client.HeadspaceType.HS_AGILENT_EXT != headspaceInformation.Type) && (Client.HeadspaceType.HS_AGILENT_INT != headspaceInformation.Type)))
            {
                return null;
            }

            Client.SignalSourceModuleID module = Client.SignalSourceModuleID._UNDEFINED;
            // Position 0 selects the front headspace module and 1 selects the back. Any other
            // value leaves module as _UNDEFINED, and the group is still built with that module in
            // P0 and in its display text.
            switch (position)
            {
                case 0:
                    {
                        module = Client.SignalSourceModuleID._GC_FRONT_HEADSPACE;
                        break;
                    }
                case 1:
                    {
                        module = Client.SignalSourceModuleID._GC_BACK_HEADSPACE;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            GTreeNode<Client.SignalSourceInfo> group = new GTreeNode<Client.SignalSourceInfo>();
            group.Text = GCLists.SignalModuleIds.Display(module);
            group.Branches = new List<GTreeNode<Client.SignalSourceInfo>>();

            // Branches = null marks these nodes as leaves, so GatherMenuItems turns them into
            // clickable items that carry the handler.
            group.Branches.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = u18N.FLOW,
                Item = new Client.SignalSourceInfo
                {
                    P0 = module,
                    P1 = Client.SignalSourceSubSystemID._GASLIB1,
                    P2 = Client.SignalSourceSignalID._SETPOINT,
                    P3 = 0,
                },
                Branches = null
            });
            group.Branches.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = u18N.PRESSURE,
                Item = new Client.SignalSourceInfo
                {
                    P0 = module,
                    P1 = Client.SignalSourceSubSystemID._GASLIB0,
                    P2 = Client.SignalSourceSignalID._SETPOINT,
                    P3 = 0,
                },
                Branches = null
            });

            return group;
        }

        /// <summary>
        /// Appends every selectable signal in SignalsTree to the caller's list without clearing it
        /// first. Calling it twice on the same list adds each signal twice.
        /// </summary>
        public void GetSupportedSignals(List<Client.SignalSourceInfo> signals)
        {
            AccumulateSupportedSignals(SignalsTree, signals);
        }

        private void AccumulateSupportedSignals(List<GTreeNode<Client.SignalSourceInfo>> branch, List<Client.SignalSourceInfo> signals)
        {
            // Depth-first walk in tree order. The output order therefore matches the order of the
            // menu that GetSignalsMenu builds.
            foreach (GTreeNode<Client.SignalSourceInfo> leaf in branch)
            {
                // A node with an Item is taken as a signal and its Branches, if any, are not
                // visited. A node with neither an Item nor Branches, such as a separator, adds
                // nothing.
                if (null != leaf.Item)
                {
                    signals.Add(leaf.Item);
                }
                else
                {
                    if (null != leaf.Branches)
                    {
                        AccumulateSupportedSignals(leaf.Branches, signals);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the menu from the same SignalsTree as GetSupportedSignals. Every clickable item
        /// shares clickHandler, so the handler tells signals apart by the item's Tag.
        /// </summary>
        public ToolStripItemCollection GetSignalsMenu(ToolStrip owner, EventHandler clickHandler)
        {
            return GatherMenuItems(SignalsTree, owner, clickHandler);
        }

        private ToolStripItemCollection GatherMenuItems(List<GTreeNode<Client.SignalSourceInfo>> branch, ToolStrip owner, EventHandler clickHandler)
        {
            // A fresh collection tied to owner is made at each recursion level. Its items are
            // later copied into the parent item's DropDownItems.
            ToolStripItemCollection items = new ToolStripItemCollection(owner, new ToolStripItem[] { });

            foreach (GTreeNode<Client.SignalSourceInfo> leaf in branch)
            {
                ToolStripItem item;
                // A node with null Text becomes a separator, whatever its Item or Branches. Its
                // children are not visited.
                if (leaf.Text == null)
                {
                    item = new ToolStripSeparator();
                }
                else
                {
                    // A node with text and no Branches becomes a clickable item wired to
                    // clickHandler.
                    if (null == leaf.Branches)
                    {
                        item = new ToolStripMenuItem(leaf.Text, null, clickHandler);
                    }
                    else
                    {
                        // A node with Branches becomes a submenu with no click handler, filled by
                        // recursing into its children. An empty Branches list gives an empty
                        // submenu.
                        ToolStripMenuItem menu;
                        item = menu = new ToolStripMenuItem(leaf.Text);
                        menu.DropDownItems.AddRange(GatherMenuItems(leaf.Branches, owner, clickHandler));
                    }
                }
                // The handler reads the signal back from Tag. Group and separator nodes normally
                // have no Item, so their Tag is null.
                item.Tag = leaf.Item;
                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Builds a four-leaf group for one thermal zone: setpoint, current, drive and temperature.
        /// All four share p0, p1 and p3. The parent node has only Text and Branches, so
        /// AccumulateSupportedSignals descends into it and GetSignalsMenu shows it as a submenu.
        /// For example, text "Heater 1" with _VALVEB0_HEATER0 gives four leaves whose P0 is
        /// _VALVEB0_HEATER0 and whose P1 is the given subsystem.
        /// </summary>
        public static GTreeNode<Client.SignalSourceInfo> CreateZoneHeaterTree(
            string text, Client.SignalSourceModuleID p0, Client.SignalSourceSubSystemID p1, uint p3 = 0)
        {
            List<GTreeNode<Client.SignalSourceInfo>> signals = new List<GTreeNode<Client.SignalSourceInfo>>();

            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._SETPOINT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._SETPOINT,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._CURRENT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._CURRENT,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._DRIVE),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._DRIVE,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._TEMPERATURE),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._TEMPERATURE,
                    P3 = p3
                }
            });

            return new GTreeNode<Client.SignalSourceInfo>
            {
                Text = text,
                Branches = signals
            };
        }

        /// <summary>
        /// Shorthand that fixes the subsystem to _THERMAL_SYSTEM, the form used by the valve-box
        /// heater builder below.
        /// </summary>
        public static GTreeNode<Client.SignalSourceInfo> CreateZoneHeaterTree(
            string text, Client.SignalSourceModuleID p0, uint p3 = 0)
        {
            return CreateZoneHeaterTree(text, p0, Client.SignalSourceSubSystemID._THERMAL_SYSTEM, p3);
        }
        #region heater tree
        /// <summary>
        /// Returns null unless the valve box object exists, the configuration marks the valve box
        /// as configured for the GC, and at least one of its first two heaters is configured.
        /// </summary>
        private GTreeNode<Client.SignalSourceInfo> CreateValveBoxHeaterTree()
        {
            bool include = false;
            // The do/while(false) block lets each failed check leave with break, so include stays
            // false. Reaching the end of the block sets include to true.
            do
            {
                if (null == m_valveBox)
                {
                    break;
                }
                if ((null == m_context.configuration.GCConfiguration.Fixed.ValveBox) || !m_context.configuration.GCConfiguration.Fixed.ValveBox.ConfiguredForGC)
                {
                    break;
                }
                // Reads Heater[0] and Heater[1], so the configuration is expected to hold at least
                // two heater entries.
                if (!m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC
                    && !m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC)
                {
                    break;
                }

                include = true;
            }
            while (false);
            if (!include)
            {
                return null;
            }

            List<GTreeNode<Client.SignalSourceInfo>> heaters = new List<GTreeNode<Client.SignalSourceInfo>>();

            GTreeNode<Client.SignalSourceInfo> item;
            // Heater 1 maps to module _VALVEB0_HEATER0 and heater 2 to _VALVEB0_HEATER1, both with
            // P3 0. An unconfigured heater is left out. If only heater 2 is configured, the
            // valve-box group holds a single branch labelled heater 2.
            if (m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[0].ConfiguredForGC)
            {
                item = CreateZoneHeaterTree(u18N.HEATER + " 1", Client.SignalSourceModuleID._VALVEB0_HEATER0, 0);
                if (item != null)
                {
                    heaters.Add(item);
                }
            }
            if (m_context.configuration.GCConfiguration.Fixed.ValveBox.Heater[1].ConfiguredForGC)
            {
                item = CreateZoneHeaterTree(u18N.HEATER + " 2", Client.SignalSourceModuleID._VALVEB0_HEATER1, 0);
                if (item != null)
                {
                    heaters.Add(item);
                }
            }

            return new GTreeNode<Client.SignalSourceInfo>
            {
                Text = u18N.VALVE_BOX,
                Branches = heaters
            };
        }
        #endregion
        #region pneumatics tree
        /// <summary>
        /// Builds a five-leaf group for one pneumatics channel: setpoint, current, flow, pressure
        /// and temperature. All five share the given module, subsystem and P3. Unlike
        /// CreateFlowTree, the caller chooses the subsystem here.
        /// </summary>
        public static GTreeNode<Client.SignalSourceInfo> CreatePneumaticsTree(
            string text, Client.SignalSourceModuleID p0, Client.SignalSourceSubSystemID p1, uint p3)
        {
            List<GTreeNode<Client.SignalSourceInfo>> signals = new List<GTreeNode<Client.SignalSourceInfo>>();

            // Flow & Pressure
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._SETPOINT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._SETPOINT,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._CURRENT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._CURRENT,
                    P3 = p3
                }
            });

            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._GC_FLOW),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._GC_FLOW,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._GC_PRESSURE),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._GC_PRESSURE,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._TEMPERATURE),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = p1,
                    P2 = Client.SignalSourceSignalID._TEMPERATURE,
                    P3 = p3
                }
            });

            return new GTreeNode<Client.SignalSourceInfo>
            {
                Text = text,
                Branches = signals
            };
        }

        /// <summary>
        /// Builds a two-leaf group with setpoint and current only. The subsystem is fixed to
        /// _GASLIB1, the same subsystem the headspace flow leaf uses.
        /// </summary>
        public static GTreeNode<Client.SignalSourceInfo> CreateFlowTree(
            string text, Client.SignalSourceModuleID p0, uint p3)
        {
            List<GTreeNode<Client.SignalSourceInfo>> signals = new List<GTreeNode<Client.SignalSourceInfo>>();

            // Flow Only

            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._SETPOINT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = Client.SignalSourceSubSystemID._GASLIB1,
                    P2 = Client.SignalSourceSignalID._SETPOINT,
                    P3 = p3
                }
            });
            signals.Add(new GTreeNode<Client.SignalSourceInfo>
            {
                Text = GCLists.SignalIds.Display(Client.SignalSourceSignalID._CURRENT),
                Item = new Client.SignalSourceInfo
                {
                    P0 = p0,
                    P1 = Client.SignalSourceSubSystemID._GASLIB1,
                    P2 = Client.SignalSourceSignalID._CURRENT,
                    P3 = p3
                }
            });

            return new GTreeNode<Client.SignalSourceInfo>
            {
                Text = text,
                Branches = signals
            };
        }
        #endregion
        #endregion
        /// <summary>
        /// Returns the base ToString text followed by a firmware summary. Any exception while
        /// reading the firmware revision is swallowed and verInfo stays empty, so the result still
        /// carries the base text and the "Gas Chromatograph " label.
        /// </summary>
        private string ReportConfig()
        {
            string verInfo = String.Empty;
            try
            {
                Client.FirmwareRevisionInfo revInfo = m_context.configuration.GCConfiguration.Fixed.FWRevision;
                // Lists five revision fields, each on its own tab-indented line, in a fixed order:
                // boot loader, font, FPGA, GC application, manufacturing.
                verInfo = string.Format("FW VerInfo:\n\t{0}\n\t{1}\n\t{2}\n\t{3}\n\t{4}",
                        revInfo.BootLoader,
                        revInfo.Font,
                        revInfo.FPGA,
                        revInfo.GCApplication,
                        revInfo.Manufacturing);
            }
            catch (Exception) { }
            return (base.ToString() + "\nGas Chromatograph " + verInfo);
        }
        /// <summary>
        /// Shared state written on every ParseItemId call, so it only describes the id most
        /// recently parsed by any driver-item get or set.
        /// </summary>
        public bool IsHWItem {get;set;}
        /// <summary>
        /// Lower-cases the whole id and splits on '.', so "Oven.Temp" and "oven.temp" route alike.
        /// A leading '$' on the first segment sets IsHWItem and is stripped, so "$oven.x" routes
        /// like "oven.x". IsHWItem tells whether the last parsed id had the '$'. A null id throws
        /// here, before any caller's try block.
        /// </summary>
        private string[] ParseItemId(string id)
        {
            string[] items = id.ToLower().Split('.');
            this.IsHWItem = false;
            // detect $ for hw
            if (null != items)
            {
                // The empty-string check guards the items[0][0] read. For example, ".oven" splits
                // into an empty first segment, which is left unchanged instead of throwing.
                if ((1 <= items.Length) && (!string.IsNullOrEmpty(items[0])) && ('$' == items[0][0]))
                {
                    this.IsHWItem = true;
                    items[0] = items[0].Substring(1);
                }
            }

            return items;
        }

        /// <summary>
        /// Returns null when no APC is stored at the given 0-based position.
        /// </summary>
        public GCApcInlet ApcAt(int position)
        {
            GCApcInlet apc = null;
            m_APCs.TryGetValue(position, out apc);
            return apc;
        }

        /// <summary>
        /// Maps the 1-based ids "1" to "3" onto positions 0 to 2. Any other id, including "0" or
        /// "4", gives null. Unlike ApcAt(int), this indexes directly instead of using TryGetValue,
        /// so this method does not turn an absent position into null.
        /// </summary>
        public GCApcInlet ApcAt(string id)
        {
            switch (id)
            {
                case "1":
                    {
                        return m_APCs[0];
                    }
                case "2":
                    {
                        return m_APCs[1];
                    }
                case "3":
                    {
                        return m_APCs[2];
                    }
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Returns null when no PCM is stored at the given 0-based position.
        /// </summary>
        public GCPcmInlet PcmAt(int position)
        {
            GCPcmInlet pcm = null;
            m_PCMs.TryGetValue(position, out pcm);
            return pcm;
        }

        /// <summary>
        /// Same 1-based mapping as ApcAt(string): "1" to "3" index positions 0 to 2 directly, and
        /// other ids return null.
        /// </summary>
        public GCPcmInlet PcmAt(string id)
        {
            switch (id)
            {
                case "1":
                    {
                        return m_PCMs[0];
                    }
                case "2":
                    {
                        return m_PCMs[1];
                    }
                case "3":
                    {
                        return m_PCMs[2];
                    }
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Looks the heater up by its 0-based position in the aux heater dictionary. It returns
        /// null if the position is absent.
        /// </summary>
        public AuxHeater AuxAt(int position)
        {
            AuxHeater heater = null;
            m_auxHs.TryGetValue(position, out heater);
            return heater;
        }

        /// <summary>
        /// Unlike AuxAt(int), resolves through Heater() by thermal zone: "1" to _AUX0, "2" to _AUX1
        /// and "3" to _AUX2. Any other id gives null.
        /// </summary>
        public AuxHeater AuxAt(string id)
        {
            AuxHeater item = null;
            switch (id)
            {
                case "1":
                    {
                        item = Heater(Client.ThermalZoneID._AUX0);
                        break;
                    }
                case "2":
                    {
                        item = Heater(Client.ThermalZoneID._AUX1);
                        break;
                    }
                case "3":
                    {
                        item = Heater(Client.ThermalZoneID._AUX2); ;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return item;
        }

        /// <summary>
        /// Parses the id as a 1-based number and pre-decrements it, so "1" looks up index 0 and "3"
        /// looks up index 2. "0" becomes -1 and is looked up as given. A non-numeric id such as "a"
        /// returns null.
        /// </summary>
        public GCLtm LtmAt(string id)
        {
            GCLtm ltm = null;
            int number;
            if (int.TryParse(id, out number))
            {
                return LtmAt(--number);
            }

            return ltm;
        }

        /// <summary>
        /// Returns null when no LTM is stored at the index.
        /// </summary>
        public GCLtm LtmAt(int index)
        {
            GCLtm ltm = null;
            m_Ltms.TryGetValue(index, out ltm);
            return ltm;
        }

        /// <summary>
        /// Matches only the lower-case short names "fr", "bk" and "aux", which fit ids already
        /// lower-cased by ParseItemId. Anything else gives null.
        /// </summary>
        public GCDetector DetectorAt(string id)
        {
            GCDetector item = null;
            switch (id)
            {
                case "fr":
                    {
                        item = DetectorAt(Client.PneumaticConnectionEnum._FRONT_DET);
                        break;
                    }
                case "bk":
                    {
                        item = DetectorAt(Client.PneumaticConnectionEnum._BACK_DET);
                        break;
                    }
                case "aux":
                    {
                        item = DetectorAt(Client.PneumaticConnectionEnum._AUX_DET);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return item;
        }

        /// <summary>
        /// Only front ("fr") and back ("bk") inlets can be addressed. Unlike DetectorAt, there is
        /// no "aux" case.
        /// </summary>
        public GCInlet InletAt(string id)
        {
            GCInlet item = null;
            switch (id)
            {
                case "fr":
                    {
                        item = InletAt(Client.PneumaticConnectionEnum._FRONT_INJ);
                        break;
                    }
                case "bk":
                    {
                        item = InletAt(Client.PneumaticConnectionEnum._BACK_INJ);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return item;
        }

        /// <summary>
        /// Reads a numeric value by id. For example, "Oven.Temp" parses to ["oven","temp"], and the
        /// whole array goes to the oven component, which reads the later segments itself.
        /// double.MinValue stays as the result when the id is not matched or the target component
        /// is missing.
        /// </summary>
        public void GetDriverItem(string idItem, out double itemValue)
        {
            string[] items = ParseItemId(idItem);
            itemValue = double.MinValue;
            // An id with no second segment, such as "auxh", throws IndexOutOfRangeException on
            // items[1], which is caught. So are null components and missing keys, and the sentinel
            // is returned. Other exception types are not caught and reach the caller.
            try
            {
                switch (items[0])
                {
                    case "rtlpressure":
                        {
                            // This case checks every object it uses, including the method context,
                            // before reading the RTL pressure. If any is null, the sentinel is
                            // left in place.
                            if ((null != m_columns) && (null != m_context) && (null != m_context.method) && (null != m_context.method.GC))
                            {
                                itemValue = m_columns.getRTLPressure(items, m_context.method.GC);
                            }
                            break;
                        }
                    case "test_oh":
                        {
                            // Returns a fixed value without consulting any component.
                            itemValue = 123.456;
                            break;
                        }
                    case "oven":
                        {
                            if (null != m_oven)
                            {
                                itemValue = m_oven.GetDriverItem(items);
                            }
                            break;
                        }
                    case "auxh":
                        {
                            // The second segment is the 1-based aux number. For example,
                            // "auxh.2.x" resolves through AuxAt("2") to zone _AUX1.
                            AuxHeater aux = AuxAt(items[1]);
                            if (null != aux)
                            {
                                itemValue = aux.GetDriverItem(items);
                            }
                            break;
                        }
                    case "ltm":
                        {
                            // The second segment is parsed as a 1-based LTM number. For example,
                            // "ltm.1.x" reads the LTM at index 0.
                            GCLtm ltm = LtmAt(items[1]);
                            if (null != ltm)
                            {
                                itemValue = ltm.GetDriverItem(items);
                            }
                            break;
                        }
                    case "det":
                        {
                            GCDetector det = DetectorAt(items[1]);
                            if (null != det)
                            {
                                itemValue = det.GetDriverItem(items);
                            }
                            break;
                        }
                    case "inlet":
                        {
                            GCInlet inlet = InletAt(items[1]);
                            if (null != inlet)
                            {
                                itemValue = inlet.GetDriverItem(items);
                            }
                            break;
                        }
                    case "apc":
                        {
                            GCApcInlet apc = ApcAt(items[1]);
                            if (null != apc)
                            {
                                itemValue = apc.GetDriverItem(items);
                            }
                            break;
                        }
                    case "qqq":
                        {
                            if (null != m_qqq)
                            {
                                itemValue = m_qqq.GetDriverItem(items);
                            }
                            break;
                        }
                    case "pcm":
                        {
                            GCPcmInlet pcm = PcmAt(items[1]);
                            if (null != pcm)
                            {
                                itemValue = pcm.GetDriverItem(items);
                            }
                            break;
                        }
                    case "valve":
                        {
                            // The second segment is parsed with fallback 0 and reduced by one, so
                            // "valve.3.x" looks up key 2. A missing key leaves the sentinel,
                            // because TryGetValue is used here.
                            GCValve valve;
                            if ((null != m_valves) &&
                                (m_valves.TryGetValue((Utility.TryParseDefault(items[1], 0) - 1), out valve)))
                            {
                                // The double overload calls GetDriverItemDouble on the valve,
                                // while the int overload below calls GetDriverItem.
                                itemValue = valve.GetDriverItemDouble(items);
                            }
                            break;
                        }
                    case "als":
                        {
                            if (null != m_Als)
                            {
                                itemValue = m_Als.GetDriverItem(items);
                            }
                            break;
                        }
                    case "column":
                        {
                            if (null != m_columns)
                            {
                                itemValue = m_columns.GetDriverItem(items);
                            }
                            break;
                        }
                    case "gc":
                        {
                            // Handles three instrument-level values: postrun from the stored
                            // post-run time, runlength from RunTime(), and outletpressure from the
                            // property. Any other sub-key leaves the sentinel.
                            switch (items[1])
                            {
                                case "postrun":
                                    {
                                        itemValue = m_postRunTime;
                                        break;
                                    }
                                case "runlength":
                                    {
                                        itemValue = RunTime();
                                        break;
                                    }
                                case "outletpressure":
                                    {
                                        itemValue = OutletPressure;
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                            break;
                        }
                    case "gcxgc":
                        {
                            // Only the second segment is passed, not the full array, so deeper
                            // segments are not seen.
                            itemValue = GetGCxGCItem(items[1]);
                            break;
                        }
                    case "cft":
                        {
                            // CFT and MSS are used without a null check. If either is null, the
                            // NullReferenceException is caught and the sentinel is returned.
                            CFT.GetDriverItem(items, out itemValue);
                            break;
                        }
                    case "mss":
                        {
                            itemValue = MSS.GetDriverItem(items);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (KeyNotFoundException)
            {
            }
        }

        /// <summary>
        /// Integer counterpart with int.MinValue as the sentinel. It handles only the "test_oh",
        /// "valve" and "cft" prefixes, so ids such as "oven.x" return the sentinel here even when
        /// the double overload supports them.
        /// </summary>
        public void GetDriverItem(string idItem, out int itemValue)
        {
            string[] items = ParseItemId(idItem);
            itemValue = int.MinValue;
            try
            {
                switch (items[0])
                {
                    case "test_oh":
                        {
                            itemValue = 123;
                            break;
                        }
                    case "valve":
                        {
                            GCValve valve;
                            if ((null != m_valves) &&
                                (m_valves.TryGetValue((Utility.TryParseDefault(items[1], 0) - 1), out valve)))
                            {
                                itemValue = valve.GetDriverItem(items);
                            }
                            break;
                        }
                    case "cft":
                        {
                            CFT.GetDriverItem(items, out itemValue);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (KeyNotFoundException)
            {
            }
        }

        /// <summary>
        /// Text counterpart with string.Empty as the result when nothing matches. Each routed case
        /// lets the component write itemValue through its out parameter.
        /// </summary>
        public void GetDriverItem(string idItem, out string itemValue)
        {
            string[] items = ParseItemId(idItem);
            itemValue = string.Empty;
            try
            {
                switch (items[0])
                {
                    case "test_oh":
                        {
                            // Echoes the caller's id exactly as passed, before lower-casing and
                            // '$' stripping.
                            itemValue = idItem;
                            break;
                        }
                    case "apc":
                        {
                            GCApcInlet apc = ApcAt(items[1]);
                            if (null != apc)
                            {
                                apc.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "als":
                        {
                            if (null != m_Als)
                            {
                                m_Als.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "qqq":
                        {
                            if (null != m_qqq)
                            {
                                m_qqq.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "auxh":
                        {
                            AuxHeater aux = AuxAt(items[1]);
                            if (null != aux)
                            {
                                aux.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "column":
                        {
                            if (null != m_columns)
                            {
                                m_columns.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "gc":
                        {
                            switch (items[1])
                            {
                                case "context":
                                    {
                                        // "gc.context" returns the whole context object serialized
                                        // to XML by Utility.PutToXml.
                                        itemValue = Utility.PutToXml(m_context);
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                            break;
                        }
                    case "inlet":
                        {
                            GCInlet inlet = InletAt(items[1]);
                            if (null != inlet)
                            {
                                inlet.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "oven":
                        {
                            if (null != m_oven)
                            {
                                m_oven.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "pcm":
                        {
                            GCPcmInlet pcm = PcmAt(items[1]);
                            if (null != pcm)
                            {
                                pcm.GetDriverItem(items, out itemValue);
                            }
                            break;
                        }
                    case "cft":
                        {
                            CFT.GetDriverItem(items, out itemValue);
                            break;
                        }
                    case "mss":
                        {
                            // As in the double overload, MSS and CFT are used unguarded. A null
                            // one ends in a caught NullReferenceException with itemValue still
                            // empty.
                            MSS.GetDriverItem(items, out itemValue);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (KeyNotFoundException)
            {
            }
        }

        /// <summary>
        /// Writes a numeric value by id. Unlike the getters, most cases call the looked-up
        /// component directly with no null check. An unknown instance, such as "det.xx" giving a
        /// null detector, throws NullReferenceException, which is caught, and the set does nothing.
        /// Unmatched prefixes are ignored.
        /// </summary>
        public void SetDriverItem(string idItem, double itemValue)
        {
            string[] items = ParseItemId(idItem);
            // Only null, index and key exceptions are swallowed, so a component that rejects a
            // value with another exception type passes it to the caller. A null idItem throws in
            // ParseItemId before this try.
            try
            {
                switch (items[0])
                {
                    case "rtlpressure":
                        {
                            // This case does not check for a missing method context or column set.
                            // Either one ends in a caught NullReferenceException.
                            m_columns.setRTLPressure(items, m_context.method.GC, itemValue);
                            break;
                        }
                    case "test_oh":
                        {
                            // Beeps and shows a modal message with the raw id and value. The call
                            // blocks until the box is dismissed, and nothing in the model changes.
                            Console.Beep();
                            MessageBox.Show(string.Format("id: {0} = {1}", idItem, itemValue), "SetDriverItem");
                            break;
                        }
                    case "oven":
                        {
                            m_oven.SetDriverItem(items, itemValue);
                            break;
                        }
                    case "auxh":
                        {
                            // The 1-based number in the second segment picks the target, as in the
                            // getters. An unmatched number gives null and the set ends in the
                            // caught exception.
                            AuxAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "ltm":
                        {
                            LtmAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "det":
                        {
                            DetectorAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "inlet":
                        {
                            InletAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "apc":
                        {
                            ApcAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "qqq":
                        {
                            m_qqq.SetDriverItem(items, itemValue);
                            break;
                        }
                    case "pcm":
                        {
                            PcmAt(items[1]).SetDriverItem(items, itemValue);
                            break;
                        }
                    case "valve":
                        {
                            // Uses the indexer rather than TryGetValue, with the same key rule as
                            // the getters: "valve.2.x" sets key 1. An absent key ends in a caught
                            // exception rather than a silent skip.
                            m_valves[Utility.TryParseDefault(items[1], 0) - 1].SetDriverItem(items, itemValue);
                            break;
                        }
                    case "als":
                        {
                            m_Als.SetDriverItem(items, itemValue);
                            break;
                        }
                    case "gcxgc":
                        {
                            // As in the getter, only the second segment is passed on.
                            SetGCxGCItem(items[1], itemValue);
                            break;
                        }
                    case "gc":
                        {
                            switch (items[1])
                            {
                                case "postrun":
                                    {
                                        // The post-run time is accepted only when it is from 0 up
                                        // to the metadata maximum run time, both ends included. A
                                        // value outside that range is dropped without any error.
                                        if ((0 <= itemValue) && (itemValue <= WSMetadata.Supplier.Current.Times.MaxRunTime))
                                        {
                                            m_postRunTime = itemValue;
                                        }
                                        break;
                                    }
                                case "outletpressure":
                                    {
                                        // The outlet pressure is accepted only within the
                                        // column-outlet minimum and maximum, both ends included.
                                        // Values outside that range are ignored.
                                        if (
                                            (itemValue <= WSMetadata.Extensions.ColumnOutlet.Pressure.Maximum)
                                            && (itemValue >= WSMetadata.Extensions.ColumnOutlet.Pressure.Minimum))
                                        {
                                            OutletPressure = itemValue;
                                        }
                                        break;
                                    }
                                case "runlength":
                                    {
                                        // The run length must be greater than zero, so 0 is
                                        // rejected, and no more than Utility.MaxRunTime. It is
                                        // checked against a different maximum than postrun.
                                        if ((0 < itemValue) && (itemValue <= Utility.MaxRunTime))
                                        {
                                            // The method program is replaced with the result of
                                            // Ramp.SetNewRuntime rather than edited in place.
                                            MethodProgram = Ramp.SetNewRuntime(itemValue, MethodProgram);
                                        }
                                        break;
                                    }
                                default:
                                    {
                                        break;
                                    }
                            }
                            break;
                        }
                    case "cft":
                        {
                            // CFT, column and MSS follow the same pattern: the full segment array
                            // is passed on, and a null target ends in the caught
                            // NullReferenceException.
                            CFT.SetDriverItem(items, itemValue);
                            break;
                        }
                    case "column":
                        {
                            m_columns.SetDriverItem(items, itemValue);
                            break;
                        }
                    case "mss":
                        {
                            MSS.SetDriverItem(items, itemValue);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (KeyNotFoundException)
            {
            }
        }
    }
}
