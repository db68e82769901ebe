// Stands in for the iTextSharp 4.x writer's closing of its stream, at build time: every call of
// iTextSharp.text.pdf.PdfWriter.GetInstance(Document, Stream) in a project is intercepted and goes to
// ITextSharp4PdfWriter.GetInstance (stubs/iTextSharp/PdfWriter.cs), which closes the stream with the document.
using System.Text;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

[Generator(LanguageNames.CSharp)]
public sealed class PdfWriterCalls : IIncrementalGenerator
{
    public void Initialize(IncrementalGeneratorInitializationContext context)
    {
        var calls = context.SyntaxProvider.CreateSyntaxProvider(
            (node, _) => node is InvocationExpressionSyntax i && i.Expression is MemberAccessExpressionSyntax m && m.Name.Identifier.Text == "GetInstance",
            (c, ct) =>
            {
                var method = c.SemanticModel.GetSymbolInfo(c.Node, ct).Symbol as IMethodSymbol;
                if (method == null || method.Parameters.Length != 2 || method.ContainingType.ToDisplayString() != "iTextSharp.text.pdf.PdfWriter") return null;
                return c.SemanticModel.GetInterceptableLocation((InvocationExpressionSyntax)c.Node, ct);
            }).Where(l => l != null).Collect();
        context.RegisterSourceOutput(calls, (spc, locations) =>
        {
            if (locations.IsEmpty) return;
            var src = new StringBuilder();
            src.AppendLine("namespace System.Runtime.CompilerServices { [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple = true)] file sealed class InterceptsLocationAttribute(int version, string data) : global::System.Attribute { } }");
            src.AppendLine("namespace ITextSharp4 { file static class PdfWriterCalls {");
            foreach (var l in locations) src.AppendLine(l.GetInterceptsLocationAttributeSyntax());
            src.AppendLine("public static global::iTextSharp.text.pdf.PdfWriter GetInstance(global::iTextSharp.text.Document document, global::System.IO.Stream os) => global::ITextSharp4PdfWriter.GetInstance(document, os);");
            src.AppendLine("} }");
            spc.AddSource("PdfWriterCalls.g.cs", src.ToString());
        });
    }
}
