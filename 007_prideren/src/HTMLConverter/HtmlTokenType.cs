namespace HTMLConverter
{
    /// <summary>
    /// Ends with EOF, which marks the end of input rather than any markup.
    /// </summary>
    internal enum HtmlTokenType
    {
        OpeningTagStart, //Start Of Html Opening Tag - <  
        ClosingTagStart,//opposite Of Opening - </ 
        TagEnd,//End Of Tag - >
        EmptyTagEnd,//for Empty Element tag ex <br />
        EqualSign,//=
        Name,//the name of the attribute or tag
        Atom,// the value of the attribute between quote or double quote
        Text,//InnerText
        Comment,
        EOF
    };
}
