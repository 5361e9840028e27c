// The tests reach the library's internal members (the template check of the LonMaker plug-in, the
// SmartServer's SOAP binding) as its own screens do.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
