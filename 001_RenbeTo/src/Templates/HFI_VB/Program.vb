' Visual Basic template of the HFI Code Generator: each marked line is replaced by the code
' generated from the bus configuration. VarInput, VarOutput, PCP and the controller object
' myController come from the controller library in the Libraries folder.
Imports System.Collections

Public Class Program
    Private ExceptionList As New Queue()
    Private Connection As String = '$Connection$'

    '$CreateInputs$'

    '$CreateOutputs$'

    '$CreatePCP_Objects$'

    Public Sub New()
        '$AddInputs$'

        '$AddOutputs$'

        '$AddPCP_Objects$'

        '$CreatePCP_Callbacks$'
    End Sub

    '$CreatePCP_Events$'
End Class
