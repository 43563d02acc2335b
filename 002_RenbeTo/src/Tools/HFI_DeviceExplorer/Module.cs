/*
 * Describes one bus module (number, identifier, data length and byte width, PCP flag with its CR
 * value, input/output presence and start addresses) and renders it three ways: a one-line summary
 * in ToString, a row for a ListView and tab-separated definition lines from GenerateString. The
 * output methods read only the instance fields set through the properties, so the properties
 * should be filled before any rendering call. Both renderers that use the name give an unnamed
 * module the default name "MODULE_" plus its number and store it, so later calls reuse that name.
 * The two end-address properties are backed by static fields that every Module shares.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
    /*
     * Diese Klasse Repräsentiert ein InterBus-Module im InterBus-Netzwerk.
     * Sie enthält alle wichtigen Eigenschaften um dieses Modul zu beschreiben.
     * (Name, Typ, Länge, etc.)
     */

    //Klasse Module
    public class Module
    {

        /// <summary>
        /// Null until assigned; GenerateListViewItem and GenerateString replace null with a default
        /// built from _number.
        /// </summary>
        private String _name;
        /// <summary>
        /// Used in the "Modul N" prefix of ToString and in the default name.
        /// </summary>
        private int _number;
        private int _id;
        private int _length;
        private int _width; //byte-width
        private bool _pcp;
        private bool _inData;
        private bool _outData;
        /// <summary>
        /// Printed or exported only when _pcp is true; otherwise the list shows "-" and the export
        /// writes 255.
        /// </summary>
        private int _cr;
        /// <summary>
        /// Start address in the input area, shown or exported only when _inData is true; _addrOut
        /// plays the same role for _outData.
        /// </summary>
        private int _addrIn;
        private int _addrOut;

        // Neues statisches Attribut, muss immer auf die selben Werte überschrieben werden können.
        // Die Werte beziehen die die Startadresse des letzten Moduls im Netzwerk
        // Von diesem Startwert werden wiederum die Startadressen im Eingangs- und Ausgangsdatenbereich der nachfolgenden Module berechnet.
        private static int _inputEndAddress;
        private static int _outputEndAddress;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Cr
        {
            get { return _cr; }
            set { _cr = value; }
        }

        public bool Pcp
        {
            get { return _pcp; }
            set { _pcp = value; }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public bool InputData
        {
            get { return _inData; }
            set { _inData = value; }
        }

        public bool OutputData
        {
            get { return _outData; }
            set { _outData = value; }
        }

        public int OutputAddress
        {
            get { return _addrOut; }
            set { _addrOut = value; }
        }

        public int InputAddress
        {
            get { return _addrIn; }
            set { _addrIn = value; }
        }

        /// <summary>
        /// Instance syntax over a static field: setting it on any module changes the value seen
        /// through every other Module.
        /// </summary>
        public int InputEndAddress
        {
            get { return _inputEndAddress; }
            set { _inputEndAddress = value; }
        }

        public int OutputEndAddress
        {
            get { return _outputEndAddress; }
            set { _outputEndAddress = value; }
        }

        //Ausgabe im Format:
        //Modul N (PCP/E/A) CR=x In=x Out=x Länge=x Breite=x
        public override string ToString()
        {
            string modString;

            modString = "Modul " + _number + " ";

            // A module with PCP, input or output data gets its flags in brackets.
            if (_inData || _outData || Pcp)
            {
                // Example: a module with PCP, input and output, number 1, CR 3, In 0, Out 4,
                // length 4, width 2 gives "Modul 1 (PCP/E/A) CR=3 In=0 Out=4 Länge=4 Breite=2".
                modString += "(";
            }
            if (_pcp)
            {

                modString += "PCP";
            }
            // A slash follows PCP only when E or A comes after it, so a PCP-only module prints
            // "(PCP)" with no trailing separator.
            if (_pcp)
            {
                if (_inData || _outData)
                {
                    modString += "/";
                }

            }
            if (_inData)
            {
                modString += "E";
            }
            if (_inData && _outData)
            {
                modString += "/";
            }
            if (_outData)
            {
                modString += "A";
            }
            if (_inData || _outData || _pcp)
            {
                modString += ")";
            }

            // Each value appears only for the flag it belongs to, so a module with output only
            // prints Out and no In or CR.
            if (_pcp)
            {
                modString = modString + " CR=" + _cr;
            }
            if (_inData)
            {
                modString = modString + " In=" + _addrIn;
            }
            if (_outData)
            {
                modString = modString + " Out=" + _addrOut;
            }
            // Length and width are always appended, even for a module with no flags and no
            // brackets.
            modString = modString + " Länge=" + _length;
            modString = modString + " Breite=" + _width;

            return modString;
        }

        public ListViewItem GenerateListViewItem(Boolean deviceType)
        {
            if (_name == null)
            { //if module is unnamed choose standard name
                // Writing the default back into _name makes the name permanent for this instance.
                _name = "MODULE_" + _number;
            }

            // Columns are name, id, input address, output address, length and CR, with "-" where
            // the flag for that column is false.
            ListViewItem lv = new ListViewItem(new string[] {_name,
                                                             _id.ToString(),
                                                             _inData?_addrIn.ToString():"-",
                                                             _outData?_addrOut.ToString():"-",
                                                             _length.ToString(),
                                                             _pcp?_cr.ToString():"-" });
            // The Tag points back to this module so a selected list row can be mapped to its
            // Module.
            lv.Tag = this;
            return lv;
        }

        public string GenerateString(Boolean deviceType)
        {
            StringBuilder input = new StringBuilder();
            StringBuilder output = new StringBuilder();

            if (_name == null)
            { //if module is unnamed choose standard name
                _name = "MODULE_" + _number;
            }

            if (_inData)
            {
                // _width holds bytes, so multiplying by 8 gives the bit width, e.g. 4 bytes gives
                // 32.
                input.Append((_width * 8).ToString());                  //32
                input.Append("\t");
                input.Append("'" + _name + "_IN'");                     //'MODULE_x_IN'
                input.Append("\t");
                // The third field tells the directions apart: 1 on the input line here, 2 on the
                // output line.
                input.Append("1");                                      //1
                input.Append("\t");
                input.Append(_length.ToString());                       //4
                input.Append("\t");
                input.Append("0");                                      //x is always 0 for Inputdata
                input.Append("\t");
                input.Append("0");                                      //x is always 0 by default
                input.Append("\t");
                input.Append(_addrIn.ToString());                       //0
                input.Append("\t");
                // A module without PCP writes 255 in the CR field instead of a CR value.
                input.Append(_pcp ? _cr.ToString() : "255");
                input.Append("\t");
                input.Append("'" + _name + "'");                        //'MODULE_x'
            }
            if (_outData)
            {
                output.Append((_width * 8).ToString());                 //32
                output.Append("\t");
                output.Append("'" + _name + "_OUT'");                   //'MODULE_x_OUT'
                output.Append("\t");
                output.Append("2");                                     //2
                output.Append("\t");
                output.Append(_length.ToString());                      //2
                output.Append("\t");
                output.Append("0");                                     //x is always 0 for Outputdata
                output.Append("\t");
                output.Append("0");                                     //x is always 0 by default
                output.Append("\t");
                output.Append(_addrOut.ToString());                     //0
                output.Append("\t");
                output.Append(_pcp ? _cr.ToString() : "255");
                output.Append("\t");
                output.Append("'" + _name + "'");                       //'MODULE_x'
            }

            // A module with both directions yields two lines, input first, joined by the platform
            // newline.
            if (_inData && _outData)
            {
                //input + newLine + output
                return input + Environment.NewLine + output;
            }
            else if (_outData)
            {
                return output.ToString();
            }
            else if (_inData)
            {
                return input.ToString();
            }
            else
            {
                // With neither input nor output data there is nothing to export, even if the
                // module has PCP.
                return "";
            }
        }
    }
}
