' Declares an empty module, with no members, in the Sample.Util namespace.
Namespace Sample.Util
    Module Module1
    End Module
End Namespace
