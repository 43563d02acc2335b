// C# template of the HFI Code Generator: each marked line is replaced by the code generated
// from the bus configuration. VarInput, VarOutput, PCP and the controller object myController
// come from the controller library in the Libraries folder.
using System;
using System.Collections;

namespace HFI_Application
{
    public class Program
    {
        private Queue ExceptionList = new Queue();
        private string Connection = /*$Connection$*/

        /*$CreateInputs$*/

        /*$CreateOutputs$*/

        /*$CreatePCP_Objects$*/

        public Program()
        {
            /*$AddInputs$*/

            /*$AddOutputs$*/

            /*$AddPCP_Objects$*/

            /*$CreatePCP_Callbacks$*/
        }

        /*$CreatePCP_Events$*/
    }
}
