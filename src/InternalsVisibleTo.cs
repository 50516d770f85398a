// The tests reach the internal classes (LabelPrinter, RegistryHelper, ...).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("NorviTra.Tests")]
