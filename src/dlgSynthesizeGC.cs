/*
 * A modal dialog that collects a gas chromatograph layout (inlets, detectors, valves, thermal aux
 * positions, APC/PCM modules and option checkboxes) and turns it into a GCContextualMethod through
 * GasChromatograph's synthesis calls. The static SynthesizeGC builds and shows the dialog, then
 * picks a full, as-specified or bare-bones build from the dialog result. On Load, each category's
 * single designer combo is filled with choices and copied into a stacked column whose combos are
 * kept in the m_cbo arrays. SynthesizeGC reads those arrays after the dialog closes. Checking the
 * Riptide option can overwrite other selections with a preset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;

namespace Agilent.Analytical.GC7890.GCModel
{
    public class dlgSynthesizeGC:Form
    {

        /// <summary>
        /// Reads the dialog's controls inside the using block, before the form is disposed. Inlet
        /// and detector slots set to None are dropped, except within the first minInlets or minDets
        /// slots, so later picks move down to fill gaps. Example: inlets WSTFA, MMI_AA_Insert,
        /// None, Classic and the rest None give [WSTFA, MMI_AA_Insert, Classic]. A first slot of
        /// None is still kept, as in [None, WSTFA].
        /// </summary>
        public static GCContextualMethod SynthesizeGC()
        {
            // These minimums make the inlet array at least 2 entries long and the detector array
            // at least 4, whatever is selected.
            int minInlets = 2;
            int minDets = 4;
            using (dlgSynthesizeGC dlg = new dlgSynthesizeGC())
            {
                // OK comes from btnOK and Ignore from btnEverything. Cancel comes from
                // btnBareBones, from Escape (it is the CancelButton) or from closing the window,
                // and falls to the default branch. The Everything and Bare Bones buttons are
                // hidden unless Shift was held when the dialog was built.
                switch (dlg.ShowDialog())
                {
                    case DialogResult.Ignore: // "Everything"
                        return GasChromatograph.SynthesizeWSDLConfiguration();
                    case DialogResult.OK: // "As Specified" button
                        List<DeviceTypeID> inlets = new List<DeviceTypeID>();
                        for (int i = 0; i < dlg.m_maxInlets; i++)
                        {
                            DeviceTypeID id = ((WrapEnum<DeviceTypeID>)dlg.m_cboInlets[i].SelectedItem).Value;
                            if (id != DeviceTypeID.None || i < minInlets)
                            {
                                inlets.Add(id);
                            }
                        }
                        List<DeviceTypeID> dets = new List<DeviceTypeID>();
                        for (int i = 0; i < dlg.m_maxDets; i++)
                        {
                            DeviceTypeID id = ((WrapEnum<DeviceTypeID>)dlg.m_cboDets[i].SelectedItem).Value;
                            if (id != DeviceTypeID.None || i < minDets)
                            {
                                dets.Add(id);
                            }
                        }
                        // The first ESynthFlags.OptionCount entries carry the option checkboxes
                        // rather than valves: GC_Classic stands for checked and
                        // SixPortThreePosition for unchecked. The real valve choices follow from
                        // index OptionCount onward, so the array length is 8 + OptionCount with
                        // the default m_maxValves.
                        ValveType[] valves = new ValveType[dlg.m_maxValves+(int)ESynthFlags.OptionCount] ;
                        valves[0] = dlg.optValveBox.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[1] = dlg.optGCxGC.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[2] = dlg.chkSpot.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[3] = dlg.chkRiptide.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[4] = dlg.chkColumnTags.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[5] = dlg.chkBBoard.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[6] = dlg.chkMSS.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[7] = dlg.chkBaxterOven.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        valves[8] = dlg.chkH2Sensor.Checked ? ValveType.GC_Classic : ValveType.SixPortThreePosition;
                        // Unlike inlets and detectors, every valve slot is passed, whatever its
                        // selection.
                        for(int i=0; i < dlg.m_maxValves; i++)
                        {
                            valves[i+(int)ESynthFlags.OptionCount] = ((WrapEnum<ValveType>)dlg.m_cboValves[i].SelectedItem).Value;
                        }
                        // All three thermal aux slots are passed, including any set to None.
                        PositionID[] taux = new PositionID[dlg.m_maxTAuxes];
                        for(int i=0;i<dlg.m_maxTAuxes; i++)
                        {
                            taux[i] = ((WrapEnum<PositionID>)dlg.m_cboTAuxes[i].SelectedItem).Value;
                        }
                        // The APC and PCM flags come in list order: four APC entries and three PCM
                        // entries, as loaded in OnDialogLoad.
                        return GasChromatograph.SynthesizeWSDLConfiguration(
                            inlets.ToArray(), dets.ToArray(), taux, 
                            GetChecks(dlg.lstAPC), GetChecks(dlg.lstPCM), valves);
                    default: // "Bare Bones"
                        break;
                }
                return GasChromatograph.SynthesizeBarebonesGC();
            }
        }
        /// <summary>
        /// Returns one flag per item, in item order. An empty list gives an empty array.
        /// </summary>
        private static bool[] GetChecks(CheckedListBox lst)
        {
            bool[] flags = new bool[lst.Items.Count];
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = lst.GetItemChecked(i);
            }
            return flags;
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboInlet = new System.Windows.Forms.ComboBox();
            this.cboDet = new System.Windows.Forms.ComboBox();
            this.grpInlets = new System.Windows.Forms.GroupBox();
            this.lblBackInlet = new System.Windows.Forms.Label();
            this.lblFrontInlet = new System.Windows.Forms.Label();
            this.lbBackDet = new System.Windows.Forms.Label();
            this.lblFrontDet = new System.Windows.Forms.Label();
            this.grpDetectors = new System.Windows.Forms.GroupBox();
            this.lblAuxDet = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstPCM = new System.Windows.Forms.CheckedListBox();
            this.lstAPC = new System.Windows.Forms.CheckedListBox();
            this.optValveBox = new System.Windows.Forms.CheckBox();
            this.optGCxGC = new System.Windows.Forms.CheckBox();
            this.btnEverything = new System.Windows.Forms.Button();
            this.btnBareBones = new System.Windows.Forms.Button();
            this.grpValves = new System.Windows.Forms.GroupBox();
            this.lblValve = new System.Windows.Forms.Label();
            this.cboValveType = new System.Windows.Forms.ComboBox();
            this.chkSpot = new System.Windows.Forms.CheckBox();
            this.chkRiptide = new System.Windows.Forms.CheckBox();
            this.chkColumnTags = new System.Windows.Forms.CheckBox();
            this.chkBBoard = new System.Windows.Forms.CheckBox();
            this.chkMSS = new System.Windows.Forms.CheckBox();
            this.chkH2Sensor = new System.Windows.Forms.CheckBox();
            this.chkBaxterOven = new System.Windows.Forms.CheckBox();
            this.pnlTAux = new System.Windows.Forms.Panel();
            this.lblTAux0 = new System.Windows.Forms.Label();
            this.cboTAux0 = new System.Windows.Forms.ComboBox();
            this.grpInlets.SuspendLayout();
            this.grpDetectors.SuspendLayout();
            this.grpValves.SuspendLayout();
            this.pnlTAux.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboInlet
            // 
            this.cboInlet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInlet.FormattingEnabled = true;
            this.cboInlet.Location = new System.Drawing.Point(91, 19);
            this.cboInlet.Name = "cboInlet";
            this.cboInlet.Size = new System.Drawing.Size(142, 21);
            this.cboInlet.TabIndex = 1;
            // 
            // cboDet
            // 
            this.cboDet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDet.FormattingEnabled = true;
            this.cboDet.Location = new System.Drawing.Point(91, 19);
            this.cboDet.Name = "cboDet";
            this.cboDet.Size = new System.Drawing.Size(142, 21);
            this.cboDet.TabIndex = 1;
            // 
            // grpInlets
            // 
            this.grpInlets.Controls.Add(this.lblBackInlet);
            this.grpInlets.Controls.Add(this.lblFrontInlet);
            this.grpInlets.Controls.Add(this.cboInlet);
            this.grpInlets.Location = new System.Drawing.Point(38, 32);
            this.grpInlets.Name = "grpInlets";
            this.grpInlets.Size = new System.Drawing.Size(252, 262);
            this.grpInlets.TabIndex = 0;
            this.grpInlets.TabStop = false;
            this.grpInlets.Text = "Inlets";
            // 
            // lblBackInlet
            // 
            this.lblBackInlet.AutoSize = true;
            this.lblBackInlet.Location = new System.Drawing.Point(44, 43);
            this.lblBackInlet.Name = "lblBackInlet";
            this.lblBackInlet.Size = new System.Drawing.Size(32, 13);
            this.lblBackInlet.TabIndex = 2;
            this.lblBackInlet.Text = "Back";
            // 
            // lblFrontInlet
            // 
            this.lblFrontInlet.AutoSize = true;
            this.lblFrontInlet.Location = new System.Drawing.Point(44, 22);
            this.lblFrontInlet.Name = "lblFrontInlet";
            this.lblFrontInlet.Size = new System.Drawing.Size(31, 13);
            this.lblFrontInlet.TabIndex = 0;
            this.lblFrontInlet.Text = "Front";
            // 
            // lbBackDet
            // 
            this.lbBackDet.AutoSize = true;
            this.lbBackDet.Location = new System.Drawing.Point(44, 43);
            this.lbBackDet.Name = "lbBackDet";
            this.lbBackDet.Size = new System.Drawing.Size(32, 13);
            this.lbBackDet.TabIndex = 2;
            this.lbBackDet.Text = "Back";
            // 
            // lblFrontDet
            // 
            this.lblFrontDet.AutoSize = true;
            this.lblFrontDet.Location = new System.Drawing.Point(44, 22);
            this.lblFrontDet.Name = "lblFrontDet";
            this.lblFrontDet.Size = new System.Drawing.Size(31, 13);
            this.lblFrontDet.TabIndex = 0;
            this.lblFrontDet.Text = "Front";
            // 
            // grpDetectors
            // 
            this.grpDetectors.Controls.Add(this.lblAuxDet);
            this.grpDetectors.Controls.Add(this.lbBackDet);
            this.grpDetectors.Controls.Add(this.lblFrontDet);
            this.grpDetectors.Controls.Add(this.cboDet);
            this.grpDetectors.Location = new System.Drawing.Point(349, 32);
            this.grpDetectors.Name = "grpDetectors";
            this.grpDetectors.Size = new System.Drawing.Size(252, 262);
            this.grpDetectors.TabIndex = 1;
            this.grpDetectors.TabStop = false;
            this.grpDetectors.Text = "Detectors";
            // 
            // lblAuxDet
            // 
            this.lblAuxDet.AutoSize = true;
            this.lblAuxDet.Location = new System.Drawing.Point(44, 64);
            this.lblAuxDet.Name = "lblAuxDet";
            this.lblAuxDet.Size = new System.Drawing.Size(25, 13);
            this.lblAuxDet.TabIndex = 3;
            this.lblAuxDet.Text = "Aux";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(38, 616);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 32);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "As Specified";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lstPCM
            // 
            this.lstPCM.CheckOnClick = true;
            this.lstPCM.FormattingEnabled = true;
            this.lstPCM.Location = new System.Drawing.Point(38, 322);
            this.lstPCM.Name = "lstPCM";
            this.lstPCM.Size = new System.Drawing.Size(122, 49);
            this.lstPCM.TabIndex = 2;
            // 
            // lstAPC
            // 
            this.lstAPC.CheckOnClick = true;
            this.lstAPC.FormattingEnabled = true;
            this.lstAPC.Location = new System.Drawing.Point(38, 385);
            this.lstAPC.Name = "lstAPC";
            this.lstAPC.Size = new System.Drawing.Size(122, 64);
            this.lstAPC.TabIndex = 3;
            // 
            // optValveBox
            // 
            this.optValveBox.AutoSize = true;
            this.optValveBox.Location = new System.Drawing.Point(21, 19);
            this.optValveBox.Name = "optValveBox";
            this.optValveBox.Size = new System.Drawing.Size(74, 17);
            this.optValveBox.TabIndex = 0;
            this.optValveBox.Text = "Valve Box";
            this.optValveBox.UseVisualStyleBackColor = true;
            // 
            // optGCxGC
            // 
            this.optGCxGC.AutoSize = true;
            this.optGCxGC.Location = new System.Drawing.Point(21, 42);
            this.optGCxGC.Name = "optGCxGC";
            this.optGCxGC.Size = new System.Drawing.Size(99, 17);
            this.optGCxGC.TabIndex = 1;
            this.optGCxGC.Text = "GCxGC Module";
            this.optGCxGC.UseVisualStyleBackColor = true;
            // 
            // btnEverything
            // 
            this.btnEverything.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnEverything.Location = new System.Drawing.Point(392, 616);
            this.btnEverything.Name = "btnEverything";
            this.btnEverything.Size = new System.Drawing.Size(92, 32);
            this.btnEverything.TabIndex = 14;
            this.btnEverything.Text = "\"Everything\"";
            this.btnEverything.UseVisualStyleBackColor = true;
            this.btnEverything.Visible = false;
            // 
            // btnBareBones
            // 
            this.btnBareBones.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBareBones.Location = new System.Drawing.Point(522, 616);
            this.btnBareBones.Name = "btnBareBones";
            this.btnBareBones.Size = new System.Drawing.Size(92, 32);
            this.btnBareBones.TabIndex = 15;
            this.btnBareBones.Text = "Bare Bones";
            this.btnBareBones.UseVisualStyleBackColor = true;
            this.btnBareBones.Visible = false;
            // 
            // grpValves
            // 
            this.grpValves.Controls.Add(this.lblValve);
            this.grpValves.Controls.Add(this.cboValveType);
            this.grpValves.Controls.Add(this.optValveBox);
            this.grpValves.Controls.Add(this.optGCxGC);
            this.grpValves.Location = new System.Drawing.Point(349, 314);
            this.grpValves.Name = "grpValves";
            this.grpValves.Size = new System.Drawing.Size(195, 261);
            this.grpValves.TabIndex = 4;
            this.grpValves.TabStop = false;
            this.grpValves.Text = "Valves";
            // 
            // lblValve
            // 
            this.lblValve.AutoSize = true;
            this.lblValve.Location = new System.Drawing.Point(21, 66);
            this.lblValve.Name = "lblValve";
            this.lblValve.Size = new System.Drawing.Size(13, 13);
            this.lblValve.TabIndex = 2;
            this.lblValve.Text = "1";
            // 
            // cboValveType
            // 
            this.cboValveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValveType.FormattingEnabled = true;
            this.cboValveType.Location = new System.Drawing.Point(43, 63);
            this.cboValveType.Name = "cboValveType";
            this.cboValveType.Size = new System.Drawing.Size(142, 21);
            this.cboValveType.TabIndex = 3;
            // 
            // chkSpot
            // 
            this.chkSpot.AutoSize = true;
            this.chkSpot.Checked = true;
            this.chkSpot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpot.Location = new System.Drawing.Point(38, 554);
            this.chkSpot.Name = "chkSpot";
            this.chkSpot.Size = new System.Drawing.Size(101, 17);
            this.chkSpot.TabIndex = 8;
            this.chkSpot.Text = "7693 ALS / tray";
            this.chkSpot.UseVisualStyleBackColor = true;
            // 
            // chkRiptide
            // 
            this.chkRiptide.AutoSize = true;
            this.chkRiptide.Location = new System.Drawing.Point(38, 575);
            this.chkRiptide.Name = "chkRiptide";
            this.chkRiptide.Size = new System.Drawing.Size(142, 17);
            this.chkRiptide.TabIndex = 10;
            this.chkRiptide.Text = "7820 or 5975T (GC only)";
            this.chkRiptide.UseVisualStyleBackColor = true;
            // 
            // chkColumnTags
            // 
            this.chkColumnTags.AutoSize = true;
            this.chkColumnTags.Location = new System.Drawing.Point(38, 594);
            this.chkColumnTags.Name = "chkColumnTags";
            this.chkColumnTags.Size = new System.Drawing.Size(88, 17);
            this.chkColumnTags.TabIndex = 12;
            this.chkColumnTags.Text = "Column Tags";
            this.chkColumnTags.UseVisualStyleBackColor = true;
            this.chkColumnTags.Visible = false;
            // 
            // chkBBoard
            // 
            this.chkBBoard.AutoSize = true;
            this.chkBBoard.Checked = true;
            this.chkBBoard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBBoard.Location = new System.Drawing.Point(38, 534);
            this.chkBBoard.Name = "chkBBoard";
            this.chkBBoard.Size = new System.Drawing.Size(130, 17);
            this.chkBBoard.TabIndex = 6;
            this.chkBBoard.Text = "7890 B (off for 7890A)";
            this.chkBBoard.UseVisualStyleBackColor = true;
            // 
            // chkMSS
            // 
            this.chkMSS.AutoSize = true;
            this.chkMSS.Location = new System.Drawing.Point(211, 575);
            this.chkMSS.Name = "chkMSS";
            this.chkMSS.Size = new System.Drawing.Size(119, 17);
            this.chkMSS.TabIndex = 11;
            this.chkMSS.Text = "Mini Sample Station";
            this.chkMSS.UseVisualStyleBackColor = true;
            // 
            // chkH2Sensor
            // 
            this.chkH2Sensor.AutoSize = true;
            this.chkH2Sensor.Checked = true;
            this.chkH2Sensor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkH2Sensor.Location = new System.Drawing.Point(211, 534);
            this.chkH2Sensor.Name = "chkH2Sensor";
            this.chkH2Sensor.Size = new System.Drawing.Size(76, 17);
            this.chkH2Sensor.TabIndex = 7;
            this.chkH2Sensor.Text = "H2 Sensor";
            this.chkH2Sensor.UseVisualStyleBackColor = true;
            // 
            // chkBaxterOven
            // 
            this.chkBaxterOven.AutoSize = true;
            this.chkBaxterOven.Location = new System.Drawing.Point(211, 554);
            this.chkBaxterOven.Name = "chkBaxterOven";
            this.chkBaxterOven.Size = new System.Drawing.Size(85, 17);
            this.chkBaxterOven.TabIndex = 9;
            this.chkBaxterOven.Text = "Baxter Oven";
            this.chkBaxterOven.UseVisualStyleBackColor = true;
            // 
            // pnlTAux
            // 
            this.pnlTAux.Controls.Add(this.lblTAux0);
            this.pnlTAux.Controls.Add(this.cboTAux0);
            this.pnlTAux.Location = new System.Drawing.Point(33, 464);
            this.pnlTAux.Name = "pnlTAux";
            this.pnlTAux.Size = new System.Drawing.Size(292, 64);
            this.pnlTAux.TabIndex = 5;
            // 
            // lblTAux0
            // 
            this.lblTAux0.AutoSize = true;
            this.lblTAux0.Location = new System.Drawing.Point(0, 3);
            this.lblTAux0.Name = "lblTAux0";
            this.lblTAux0.Size = new System.Drawing.Size(75, 13);
            this.lblTAux0.TabIndex = 0;
            this.lblTAux0.Text = "Thermal Aux 1";
            // 
            // cboTAux0
            // 
            this.cboTAux0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTAux0.FormattingEnabled = true;
            this.cboTAux0.Location = new System.Drawing.Point(84, 0);
            this.cboTAux0.Name = "cboTAux0";
            this.cboTAux0.Size = new System.Drawing.Size(194, 21);
            this.cboTAux0.TabIndex = 1;
            // 
            // dlgSynthesizeGC
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnBareBones;
            this.ClientSize = new System.Drawing.Size(673, 653);
            this.Controls.Add(this.pnlTAux);
            this.Controls.Add(this.chkBaxterOven);
            this.Controls.Add(this.chkH2Sensor);
            this.Controls.Add(this.chkMSS);
            this.Controls.Add(this.chkBBoard);
            this.Controls.Add(this.chkColumnTags);
            this.Controls.Add(this.chkRiptide);
            this.Controls.Add(this.chkSpot);
            this.Controls.Add(this.grpValves);
            this.Controls.Add(this.btnBareBones);
            this.Controls.Add(this.btnEverything);
            this.Controls.Add(this.lstAPC);
            this.Controls.Add(this.lstPCM);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpDetectors);
            this.Controls.Add(this.grpInlets);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSynthesizeGC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Specify 7890 GC Configuration";
            this.Load += new System.EventHandler(this.OnDialogLoad);
            this.grpInlets.ResumeLayout(false);
            this.grpInlets.PerformLayout();
            this.grpDetectors.ResumeLayout(false);
            this.grpDetectors.PerformLayout();
            this.grpValves.ResumeLayout(false);
            this.grpValves.PerformLayout();
            this.pnlTAux.ResumeLayout(false);
            this.pnlTAux.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// cboInlet, cboDet, cboValveType and cboTAux0 are templates. CloneCombo makes each one
        /// element 0 of its m_cbo array and stacks copies beneath it.
        /// </summary>
        private System.Windows.Forms.ComboBox cboInlet;
        private System.Windows.Forms.ComboBox cboDet;
        private System.Windows.Forms.GroupBox grpInlets;
        private System.Windows.Forms.Label lblBackInlet;
        private System.Windows.Forms.Label lblFrontInlet;
        private System.Windows.Forms.Label lbBackDet;
        private System.Windows.Forms.Label lblFrontDet;
        private System.Windows.Forms.GroupBox grpDetectors;
        private System.Windows.Forms.Label lblAuxDet;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckedListBox lstPCM;
        private System.Windows.Forms.CheckedListBox lstAPC;
        private System.Windows.Forms.CheckBox optValveBox;
        private System.Windows.Forms.CheckBox optGCxGC;
        private System.Windows.Forms.Button btnEverything;
        private System.Windows.Forms.Button btnBareBones;
        private System.Windows.Forms.GroupBox grpValves;
        private System.Windows.Forms.Label lblValve;
        private System.Windows.Forms.ComboBox cboValveType;
        private System.Windows.Forms.CheckBox chkSpot;
        private System.Windows.Forms.CheckBox chkRiptide;
        private System.Windows.Forms.CheckBox chkColumnTags;
        private System.Windows.Forms.CheckBox chkBBoard;
        private System.Windows.Forms.CheckBox chkMSS;
        private System.Windows.Forms.CheckBox chkH2Sensor;
        private System.Windows.Forms.CheckBox chkBaxterOven;
        private System.Windows.Forms.Panel pnlTAux;
        private System.Windows.Forms.Label lblTAux0;
        private System.Windows.Forms.ComboBox cboTAux0;

        /// <summary>
        /// Slot counts for each cloned column. SynthesizeGC also uses them to size its loops and
        /// arrays, so they must match the array lengths made in OnDialogLoad.
        /// </summary>
        private int m_maxInlets = 10;
        private int m_maxDets = 10;
        private int m_maxValves = 8;
        private int m_maxTAuxes = 3;
        /// <summary>
        /// These arrays stay null until the Load event runs OnDialogLoad.
        /// </summary>
        private ComboBox[] m_cboInlets;
        private ComboBox[] m_cboDets;
        private ComboBox[] m_cboValves;
        private ComboBox[] m_cboTAuxes;

        /// <summary>
        /// The constructor is private, so dialogs come only from SynthesizeGC. The Shift key is
        /// sampled once, here, to reveal the two hidden result buttons.
        /// </summary>
        private dlgSynthesizeGC()
        {
            InitializeComponent();
            btnEverything.Click += new EventHandler(btnEverything_Click);
            chkRiptide.CheckedChanged += new EventHandler(chkRiptide_CheckedChanged);
            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                this.btnBareBones.Visible = true;
                this.btnEverything.Visible = true;
            }
        }

        /// <summary>
        /// Acts only when the box becomes checked and the user answers Yes. Unchecking it, or
        /// answering No, leaves every other setting as it was.
        /// </summary>
        private void chkRiptide_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRiptide.Checked)
            {
                if (DialogResult.Yes == MessageBox.Show(
                    "Set other options for a default Riptide configuration?",
                    "Standard Riptide", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    m_cboInlets[0].SelectedItem =
                        WrapEnum<DeviceTypeID>.GetItem(m_cboInlets[0].Items, DeviceTypeID.WSTFA);
                    // Items are looked up in combo 0's list. CloneCombo added those same item
                    // objects to every copy, so the item found there is also present in each other
                    // combo.
                    for (int i = 1; i < m_cboInlets.Length; i++)
                    {
                        m_cboInlets[i].SelectedItem =
                            WrapEnum<DeviceTypeID>.GetItem(m_cboInlets[0].Items, DeviceTypeID.None);
                    }
                    // Every detector slot is cleared to None. After this, SynthesizeGC sends only
                    // the first four slots, all None.
                    for (int i = 0; i < m_cboDets.Length; i++)
                    {
                        m_cboDets[i].SelectedItem =
                            WrapEnum<DeviceTypeID>.GetItem(m_cboDets[i].Items, DeviceTypeID.None);
                    }
                    // Starts at 1, so valve slot 0 keeps whatever the user picked.
                    for (int i = 1; i < m_cboValves.Length; i++)
                    {
                        m_cboValves[i].SelectedItem =
                            WrapEnum<ValveType>.GetItem(m_cboValves[i].Items, ValveType.SixPortThreePosition);
                    }
                    for (int i = 0; i < lstAPC.Items.Count; i++)
                    {
                        lstAPC.SetItemChecked(i, false);
                    }
                    for (int i = 0; i < lstPCM.Items.Count; i++)
                    {
                        lstPCM.SetItemChecked(i, false);
                    }
                    // Fixed preset for the three thermal aux slots, found in combo 0's shared
                    // items. This needs m_maxTAuxes to be at least 3.
                    m_cboTAuxes[0].SelectedItem = WrapEnum<PositionID>.GetItem(m_cboTAuxes[0].Items, PositionID.TAUX_MSD1A);
                    m_cboTAuxes[1].SelectedItem = WrapEnum<PositionID>.GetItem(m_cboTAuxes[0].Items, PositionID.TAUX3);
                    m_cboTAuxes[2].SelectedItem = WrapEnum<PositionID>.GetItem(m_cboTAuxes[0].Items, PositionID.Riptide);
                    optValveBox.Checked = false;
                    optGCxGC.Checked = false;
                    chkSpot.Checked = true;
                    chkBaxterOven.Checked = false;
                    chkBBoard.Checked = false;
                    chkH2Sensor.Checked = false;
                }
            }
        }

        /// <summary>
        /// Sets the same Ignore result that the designer already gives this button, then closes the
        /// modal dialog. ShowDialog then returns Ignore.
        /// </summary>
        private void btnEverything_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// Clones with no labels, for columns whose labels are placed in the designer.
        /// </summary>
        private ComboBox[] CloneCombo(ComboBox cbo, int count)
        {
            return CloneCombo(cbo, count, null);
        }
        /// <summary>
        /// Element 0 is the template itself. Each further combo gets the template's style and size,
        /// goes into the same parent and sits directly under the previous one. It receives the
        /// template's items as they are at call time, so lists must be filled before cloning. count
        /// must be at least 1, and the template must already have a parent.
        /// </summary>
        private ComboBox[] CloneCombo(ComboBox cbo, int count, Label lbl0)
        {
            ComboBox[] cloned = new ComboBox[count];
            cloned[0] = cbo;
            // Each combo starts on its first item, so the first item loaded becomes every slot's
            // default.
            if (cloned[0].Items.Count > 0) { cloned[0].SelectedIndex = 0; }
            Label lbl;
            string rootText = string.Empty;
            // The label's last character is taken as its number and removed. Example: "Thermal Aux
            // 1" gives a root of "Thermal Aux ", and lblValve's "1" gives an empty root. An empty
            // label text would make Substring throw.
            if (lbl0 != null) { rootText = lbl0.Text.Substring(0, lbl0.Text.Length - 1); }
            for (int i = 1; i < count; i++)
            {
                cloned[i] = new ComboBox();
                cloned[i].Name = cbo.Name + i.ToString();
                cbo.Parent.Controls.Add(cloned[i]);
                cloned[i].DropDownStyle = cbo.DropDownStyle;
                cloned[i].FormattingEnabled = cbo.FormattingEnabled;
                cloned[i].Size = cbo.Size;
                cloned[i].Left = cbo.Left;
                // Copies are stacked without gaps. Ten inlet or detector combos 21 px high
                // starting at y=19 reach y=229, inside the 262 px group.
                cloned[i].Top = cloned[i - 1].Bottom;
                foreach (object o in cbo.Items)
                {
                    cloned[i].Items.Add(o);
                }
                if (cloned[i].Items.Count > 0) { cloned[i].SelectedIndex = 0; }
                if (lbl0 != null)
                {
                    lbl = new Label();
                    lbl.Name = lbl0.Name + i.ToString();
                    lbl0.Parent.Controls.Add(lbl);
                    lbl.Size = lbl0.Size;
                    lbl.Left = lbl0.Left;
                    // Keeps each label at the same vertical offset from its combo as the template
                    // label has. For valves that offset is 66 - 63 = 3 px.
                    lbl.Top = cloned[i].Top + (lbl0.Top - cloned[0].Top);
                    // Numbers the copies from 2 upward: "Thermal Aux 2", "Thermal Aux 3", and
                    // valve labels "2" to "8".
                    lbl.Text = rootText + System.Convert.ToString(i + 1);
                }
            }
            return cloned;
        }

        /// <summary>
        /// Each template must be filled before its CloneCombo call, because copies take the
        /// template's item list at clone time. Default selections are set after cloning, on the
        /// specific slots.
        /// </summary>
        private void OnDialogLoad(object sender, EventArgs e)
        {
            // Whatever LoadList puts first is each slot's starting value, since CloneCombo selects
            // index 0. Slots not given a default below keep that value.
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.None);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.ColdOnColumn);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.COC_MidPoint);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.Classic);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.Compressible);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.MMI_AA);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.MMI_AA_Insert);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.WSTFA);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.PTV_GC);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.Multimode_D);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.Multimode_F);
            WrapEnum<DeviceTypeID>.LoadList(cboInlet, DeviceTypeID.Multimode_C);
            m_cboInlets = CloneCombo(cboInlet, m_maxInlets);
            // Default inlets: WSTFA in slot 0 and MMI_AA_Insert in slot 1.
            m_cboInlets[0].SelectedItem = WrapEnum<DeviceTypeID>.GetItem(m_cboInlets[0].Items, DeviceTypeID.WSTFA);
            m_cboInlets[1].SelectedItem = WrapEnum<DeviceTypeID>.GetItem(m_cboInlets[1].Items, DeviceTypeID.MMI_AA_Insert);

            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.None);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.FIDBigBaker);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.ECD_High);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.ECD_Low);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.NPD_High);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.MSD);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.MSD_Quad);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.FID2_350);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.TCD_Analytical);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.TCD_Analytical_X);
            WrapEnum<DeviceTypeID>.LoadList(cboDet, DeviceTypeID.TCD_Dual);
            m_cboDets = CloneCombo(cboDet, m_maxDets);
            // Default detectors fill slots 0 to 2. Slot 3 is still sent to synthesis, because the
            // first four detector slots are always kept.
            m_cboDets[0].SelectedItem = WrapEnum<DeviceTypeID>.GetItem(m_cboDets[0].Items, DeviceTypeID.ECD_Low);
            m_cboDets[1].SelectedItem = WrapEnum<DeviceTypeID>.GetItem(m_cboDets[1].Items, DeviceTypeID.MSD);
            m_cboDets[2].SelectedItem = WrapEnum<DeviceTypeID>.GetItem(m_cboDets[2].Items, DeviceTypeID.FID2_350);

            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.SixPortThreePosition);
            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.DualThreePort);
            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.DualPlus1);
            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.TCD);
            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.GC_Classic);
            WrapEnum<ValveType>.LoadList(cboValveType, ValveType.MSS);
            m_cboValves = CloneCombo(cboValveType, m_maxValves, lblValve);

            // The thermal aux list is loaded into cboTAux0, and lblTAux0's trailing number seeds
            // the clone labels.
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.Riptide);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.None);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX3);
            WrapEnum <PositionID>.LoadList(cboTAux0, PositionID.TAUX_Aux);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_FID1A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_FID2A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_MSD1A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_NPD);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_ECD1A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_ECD2A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_ECD3A);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_MSD1B);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_FID1B);
            WrapEnum<PositionID>.LoadList(cboTAux0, PositionID.TAUX_FID2B);
            m_cboTAuxes = CloneCombo(cboTAux0, m_maxTAuxes, lblTAux0);

            // Item positions here are the indexes of the flags GetChecks passes to synthesis, so
            // reordering them changes which modules are requested.
            lstAPC.Items.AddRange(new object[] { "APC 1,2,3", "APC 4,5,6", "APC 7,8,9", "QQQ" });
            lstPCM.Items.AddRange(new object[] { "PCM-A", "PCM-B", "PCM-C"});
        }


    }
}
