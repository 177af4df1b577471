/*
 * Turns CSS text into a flat list of Rule objects with a character-driven state machine. parse
 * pulls tokens from a StreamTokenizer and routes them by kind: words go to gotWord, spaces to
 * gotSpace, and each punctuation character to its own got* handler. Each handler acts on _state
 * and moves it on. Selectors are built in _selector and attached to _rule, or, after a comma, to
 * extra rules kept in _rulelist; declarations are added to all of them. The tokenizer's character
 * table is widened while a value or a skipped at-rule is read, and restored from _initialTypes
 * afterwards. @import fetches and parses another sheet through a nested Parser, and @media blocks
 * for other media are skipped.
 */
namespace ILOG.Diagrammer.SVG.Css
{
  using System;
  using System.Collections;
  using System.IO;

  internal sealed class Parser {
      // The state-machine's states
      const short IMPORT =            1;
      const short MEDIA  =            2;
      const short PAGE   =            3;
      const short FONTFACE =          4;

      /// <summary>
      /// Parser states held in _state. Each got* handler switches on it and calls parseError for
      /// any state it does not list.
      /// </summary>
      const int START_RULE =          0;
      const int START_SELECTOR =      1;
      const int IN_SELECTOR =         2;
      const int START_CLASS =         3;
      const int START_PSEUDO =        4;
      const int START_ID =            5;
      const int START_ATTRIBUTE =     6;
      const int IN_ATTRIBUTE =        7;
      const int END_ATTRIBUTE =       8;
      const int BETWEEN_SELECTOR =    9;
      const int START_DECL =          10;
      const int IN_DECL =             11;
      const int END_DECL =            12;
      const int CLOSE_ATTRIBUTE =     13;
      const int START_AT_RULE =       14;
      const int IGNORE_AT_RULE =      15;

      const int START_IMPORT_URL =    16;
      const int IN_IMPORT_URL =       17;
      const int END_IMPORT_URL =      18;

      const int START_IMPORT_MEDIA_SELECTOR = 20;
      const int IN_IMPORT_MEDIA_SELECTOR =    21;
      const int END_IMPORT_MEDIA_SELECTOR =   22;
      const int START_MEDIA_SELECTOR =        23;
      const int IN_MEDIA_SELECTOR =           24;
      const int END_MEDIA_SELECTOR =          25;

    private StreamTokenizer _st;
    /// <summary>
    /// Starts at 0, which is START_RULE, and parse puts it back there when the input ends.
    /// </summary>
    private int _state;
    private short _at_type =-1;
    private ArrayList _result;
    /// <summary>
    /// Rule for the first selector group; every declaration is added here.
    /// </summary>
    private Rule _rule;
    private Selector _selector;
    /// <summary>
    /// Last closed selector. gotLCur requires it to be non-null before a declaration block may
    /// open, so a '{' with no selector is an error.
    /// </summary>
    private Selector _previousSelector;
    private Attribute _attribute;
    private Declaration _declaration;
    /// <summary>
    /// Combinator before the selector being built: 1 after '&gt;', 2 after '+', 0 when neither was
    /// seen. closeSelector copies it to the selector and resets it.
    /// </summary>
    private int _transition;
    /// <summary>
    /// Holds one extra Rule for each comma-separated selector chain after the first. _ruleindex is
    /// the index of _tmprule in this list, or -1 while the current rule has had no comma.
    /// </summary>
    private ArrayList _rulelist;
    private Rule _tmprule;
    private int _ruleindex = -1;

    /// <summary>
    /// Set when a second, different #id appears on one selector; closeSelector then drops that
    /// selector instead of adding it.
    /// </summary>
    private bool _IDs;
    private string _import_url;
    private ArrayList _media = new ArrayList();
    private int _count;
    
    private System.Uri _base;

    /// <summary>
    /// Snapshot of the tokenizer's original character table, taken in init and restored by
    /// resetTokenizer after a value or a skipped at-rule has changed it.
    /// </summary>
    private byte[] _initialTypes;

    public Parser(TextReader reader) {
      init(reader);
    }
    
    /// <summary>
    /// Downloads the whole sheet through WebRequest, disposes the response and the reader, then
    /// tokenizes the text from memory. The url also becomes the base for relative imports inside
    /// it.
    /// </summary>
    public Parser(Uri url) {
      _base = url;
      System.Net.WebRequest req = System.Net.WebRequest.Create(url); 
      using(System.Net.WebResponse resp= req.GetResponse())
      using(StreamReader sr = new StreamReader(resp.GetResponseStream())){
        init(new StringReader(sr.ReadToEnd()));
      }
    }

    public void setBaseURL(Uri url){
      _base = url;
    }

    private void init(TextReader reader) {
      _st = new StreamTokenizer(reader);
      _initialTypes = _st.getCharTypes();
    }

    private void resetTokenizer() {
      _st.setCharTypes(_initialTypes);
    }

    /// <summary>
    /// Parses a bare declaration list with no selector. A synthetic ID selector is added so that
    /// closeRule keeps the rule, and the machine starts in START_DECL. closeRule is called
    /// explicitly because input such as "fill:red" has no closing brace to trigger it.
    /// </summary>
    public Rule parseDeclaration(){
      beginRule();
      Selector ID = new Selector();
      ID._isID = true;
      _rule.AddSelector(ID);
      _state = START_DECL;
      parse();
      closeRule();
      return _rule;   
    }

    /// <summary>
    /// Numbers arrive as their text and quoted strings as their contents, and both are treated as
    /// words. The output goes into a fresh _result, so a rule still open at end of input, with no
    /// closing '}', is not added.
    /// </summary>
    public IList parse() {
      _result = new ArrayList();
      int t;
      while((t=_st.nextToken())!= StreamTokenizer.TT_EOF) {
        switch(t){
        case StreamTokenizer.TT_WORD:
          gotWord(_st.sval);
          break;
        case StreamTokenizer.TT_NUMBER:
          gotWord(_st.nval.ToString());
          break;
        case '"' : // string
          gotWord(_st.sval);
          break;
        case '\'' : //CHAR
          gotWord(_st.sval);
          break;
        case '\n': // WHITESPACE
          gotSpace();
          break;
        default:
          gotToken(t);
          break;
        }
      }
      _state = START_RULE;
      return _result;
    }

    /// <summary>
    /// Any syntax error aborts the parse with an IOException that carries the line number and the
    /// numeric state.
    /// </summary>
    private void parseError(string mess, int state) {
      throw new IOException("At "+_st.lineno() + " " + mess + " " + state);
    }

    /// <summary>
    /// Maps single characters to handlers. ' ' and '\t' count as spaces, and characters with no
    /// structural meaning are passed on as one-character words.
    /// </summary>
    private void gotToken(int token) {
      switch(token){
      ///////////////////// SPACES CHARACTERS
      case ' ':
      case '\t':
        gotSpace();
        return;
      ////////////////////// META CHARACTERS
      case '!':     // BANG
        gotWord("!");
        return;
      case '*':     // STAR
        gotStar();
        return; 
      case '/':     // SLASH
        gotWord("/");
        return; 
      case '"':     // QUOTE
        gotWord("\"");
        return;
      case '$':     // DOLLAR
        gotWord("$");
        return;
      case '%':     // PERCENT
        gotWord("%");
        return;
      case '&':     // AMP
        gotWord("&");
        return;
      case '\'':    // APOS
        gotWord("'");
        return;
      case '-':     // HYPHEN
        gotWord("-");
        return;
      case '.':     // DOT
        gotDot();
        return;
      case '<':     // LT
        gotWord("<");
        return;
      case '?':     // QUEST
        gotWord("?");
        return;
      case '\\':    // ESC
        gotWord("\\");
        return;
      case '|':     // VERT
        gotVert();
        return;
      case '+':     // PLUS
        gotPlus();
        return;
      case '#':     // SHARP
        gotSharp();
        return;
      case '>':     // GT
        gotGT();
        return;
      case ',':     // COMMA
        gotCom();
        return;
      case ':':     // COLON
        gotColon();
        return;
      case '~':     // TILDE
        gotTilde();
        return;
      case '=':     // EQUAL
        gotEqual();
        return;
      case '@':     // AT
        gotAt();
        return;
      case '[':     // L_BRA
        gotLBra();
        return;
      case ']':     // R_BRA
        gotRBra();
        return;
      case '(' :    // L_PAR
        gotLPar();
        return;
      case ')' :    // R_PAR
        gotRPar();
        return;
      case '{':     // L_CUR
        gotLCur();
        return;
      case '}':     // R_CUR
        gotRCur();
        return;
      case ';':     // SEMI_COL
        gotSCol();
        return;
      default:
        gotWord(new string((char)token, 1));
        return;
      }
    }

    private void ignoreAtRule(){
      // Don't create the rule, ignore tokens until SEMI_COL was found
      _state = IGNORE_AT_RULE;
      _st.resetSyntax();
      if(_at_type == IMPORT){
        _st.wordChars(' ',':');
        _st.wordChars('<',255);
      }else if(_at_type == MEDIA){
        _count =1;
        _st.wordChars(' ','z');
        _st.wordChars('~',255);
      }else{
        _st.wordChars(' ','|');
        _st.wordChars('~',255);
      }
    }

    /// <summary>
    /// Clearing _previousSelector makes gotLCur reject a '{' until a selector of this rule has been
    /// closed.
    /// </summary>
    private void beginRule() {
      _rule = new Rule();
      _previousSelector=null;
    }
 
    /// <summary>
    /// Opens one more comma-separated rule; _ruleindex counts these rules from 0.
    /// </summary>
    private void beginGroupedRule() {
      _previousSelector=null;
      _ruleindex++;
      _tmprule = new Rule();
    }
 
    /// <summary>
    /// Stores _tmprule at _ruleindex. A rule that got no selector, for example because its only
    /// selector was dropped for conflicting IDs, is not stored, and its index is given back.
    /// </summary>
    private void closeGroupedRule() {
      if(_rulelist == null){
       _rulelist = new ArrayList();
      }
      if(_tmprule.GetSelectors().Count!=0){
        _rulelist.Insert(_ruleindex, _tmprule); 
      }else{
        _ruleindex--;
      }
    }

    /// <summary>
    /// Imports only when no media were listed or one of all, print or screen was. An address that
    /// is not an absolute URI makes the Uri constructor throw, and it is then resolved against
    /// _base. The nested parser's rules are appended to _result ahead of any later rule of this
    /// sheet.
    /// </summary>
    private void closeImportMediaSelector() {
      // @import url(url) media-list ; 
      Uri url =null;
      if(_media.Count==0 || 
        (_media.Contains("all")|| _media.Contains("print")|| _media.Contains("screen"))){
        // Better: This is the exception if the uri is relative to the location
        // of the style sheet which imports it.
        try{
        url = new System.Uri(_import_url); 
        }catch(System.UriFormatException){
          url = new System.Uri(_base,_import_url);
        }
        Parser p = new Parser(url);
        _result.AddRange(p.parse());
      }
      _media.Clear();
    }

    /// <summary>
    /// For all, print or screen, the braces of the block are dropped: its rules parse as top-level
    /// rules, and gotRCur consumes the outer '}' at START_RULE through _at_type. Any other media
    /// list is skipped.
    /// </summary>
    private void closeMediaSelector() {
      // @media media-list {  rules } 
      if(!(_media.Contains("all")|| _media.Contains("print")|| _media.Contains("screen"))){
        ignoreAtRule();
      }else{
        _state = START_RULE;
      }
      _media.Clear();
    }

    /// <summary>
    /// A selector goes to the first rule until a comma has been seen, and after that to the current
    /// grouped rule.
    /// </summary>
    private void closeSelector() {
      if(!_IDs){
        _selector._transition = _transition;
        if(_ruleindex<0){
          _rule.AddSelector(_selector);
        }else{
          _tmprule.AddSelector(_selector);
        }
      }else{
        _IDs = false; 
      }
      _previousSelector = _selector;
      _transition = 0;
    }

    /// <summary>
    /// Emits the rule if it has selectors, then every grouped rule after it, so "a, b { }" yields
    /// the rule for a followed by the rule for b. The grouped state is then reset for the next
    /// rule.
    /// </summary>
    private void closeRule(){
      _rule.Cleanup();
      if(_rule.GetSelectors().Count!=0){
        _result.Add(_rule); 
      }
      if(_ruleindex!=-1){
        _result.AddRange(_rulelist);
        _ruleindex=-1;
        _rulelist.Clear();
      }
    }


    private void gotWord(string word) {
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        _selector._root = word;
        _state = IN_SELECTOR;
        return; 
      case START_CLASS:
        _selector.AddClass(word);
        _state = IN_SELECTOR;
        return;
      case START_PSEUDO:
        _selector.AddPseudo(word);
        _state = IN_SELECTOR;
        return;
      case START_ID:
        // A selector keeps its first #id. Repeating the same id is accepted, while a different one
        // marks the selector to be dropped.
        if(!_selector._isID || (_selector._isID && _selector._id.Equals(word))){
          _selector._id = word;
          _selector._isID = true; 
        }else{
          _IDs = true;
        }
        _state = IN_SELECTOR;
        return;
      case START_ATTRIBUTE:
        _attribute._root = word;
        _state = IN_ATTRIBUTE;
        return;
      case END_ATTRIBUTE:
        _attribute._target = word;
        _state = CLOSE_ATTRIBUTE;
        return;
      case START_DECL:
        _declaration = new Declaration();
        _declaration.PropertyName = string.Intern(word);
        _state = IN_DECL;
        return;
      case END_DECL:
        // The value was read with the widened table set in gotColon, so it can contain spaces, and
        // Trim removes those around it. One Declaration instance is shared by the first rule and
        // every stored grouped rule. The table is then restored so later tokens are read normally.
        _declaration.PropertyValue = word.Trim();
        _rule.AddDeclaration(_declaration);
        if(_ruleindex!=-1){
          for(int i=0; i<_ruleindex+1;i++){
            ((Rule)_rulelist[i]).AddDeclaration(_declaration); 
          }
        }
        resetTokenizer();
        return;
      case START_AT_RULE:
        if(word.Equals("import")){
          _at_type = IMPORT;
          // @import is honoured only before any rule has been produced; a later one is skipped.
          if(_result.Count!=0){
            ignoreAtRule();
            return;
          }
          _state = START_IMPORT_URL;
        }else if(word.Equals("media")){
          _at_type = MEDIA;
          _state = START_MEDIA_SELECTOR;
          
        }else{
          // Any other at-rule name is skipped.
          _at_type = FONTFACE;
          ignoreAtRule();
        }
        return;
      case START_IMPORT_URL:
        // Accepts both url(address) and a bare or quoted address. In the url form the address is
        // the word read between the parentheses, and ')' then moves to END_IMPORT_URL.
        if(word.Equals("url")){
          _state = IN_IMPORT_URL;
        }else {
          _state = END_IMPORT_URL;
          _import_url = word;
        }
        return;
      case IN_IMPORT_URL:
        _import_url = word;
        return;
      case START_IMPORT_MEDIA_SELECTOR:
        _state = IN_IMPORT_MEDIA_SELECTOR;
        _media.Add(word);
        return;
      case START_MEDIA_SELECTOR:
        _state = IN_MEDIA_SELECTOR;
        _media.Add(word);
        return;
      case IGNORE_AT_RULE:
        return;

      default:
        parseError("Bad token word",_state);
        break;
      }
    }

    /// <summary>
    /// Whitespace ends a selector that is being built, so the next word starts another selector in
    /// the same chain. In the listed states it is ignored; anywhere else, such as inside [ ] or
    /// straight after '.', it is an error.
    /// </summary>
    private void gotSpace() {
      switch(_state){
      case IN_SELECTOR:
        closeSelector();
        _state = START_SELECTOR;   
        return;
      case END_IMPORT_URL:
        _state = START_IMPORT_MEDIA_SELECTOR;
        return;
      case START_RULE:
      case START_SELECTOR:
      case START_DECL:
      case IN_DECL:
      case END_DECL:
      case IGNORE_AT_RULE:
      case START_IMPORT_URL:
      case START_IMPORT_MEDIA_SELECTOR:
      case IN_IMPORT_MEDIA_SELECTOR:
      case START_MEDIA_SELECTOR:
      case IN_MEDIA_SELECTOR:
        return;
      default:
        parseError("Bad token <SP>",_state);
        break;
      }
    }

    /// <summary>
    /// '*' is accepted only as a universal selector at the start of a selector.
    /// </summary>
    private void gotStar() {
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        _selector._root = "*";
        _state = IN_SELECTOR;
        return;
      default:
        parseError("Bad token *",_state);
        break;
      }
    }

    /// <summary>
    /// '.' either begins a selector with no element name or adds to the current one; the class name
    /// is the next word. gotColon and gotSharp follow the same pattern for pseudo-classes and ids.
    /// </summary>
    private void gotDot() {
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        goto case IN_SELECTOR;
      case IN_SELECTOR:
        _state = START_CLASS;
        return;
      default:
        parseError("Bad token .",_state);
        break;
      }
    }

    private void gotColon(){
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        goto case IN_SELECTOR;
      case IN_SELECTOR:
        _state = START_PSEUDO;
        return;
      // Inside a declaration, ':' widens the table so the value comes back as one word: space
      // through '9', '@' through 'z', and 0x7F upward become word characters, and ':' through '?'
      // become whitespace.
      case IN_DECL:
        _state = END_DECL;
        _st.resetSyntax();
        _st.wordChars('\x20','\x39');
        _st.wordChars('\x40','\x7A');
        _st.wordChars('\x7F',255);
        _st.whitespaceChars(':','?');
        break;
      default:
        parseError("Bad token :",_state);
        break;
      }
    }

    private void gotSharp(){
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        goto case IN_SELECTOR;
      case IN_SELECTOR:
        _state = START_ID;
        return;
      default:
        parseError("Bad token #",_state);
        break;
      }
    }

    /// <summary>
    /// Closing the pending selector here lets "a&gt;b" work without spaces. At the start of a
    /// selector, '&gt;' only records the combinator for the next one.
    /// </summary>
    private void gotGT(){
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _transition = 1;
        _state = START_SELECTOR;
        return;
      case IN_SELECTOR:
        _transition = 1;
        closeSelector();
        _state = START_SELECTOR;
        return;
      default:
        parseError("Bad token >",_state);
        break;
      }
    }

    /// <summary>
    /// Same as gotGT, with combinator 2 for '+'.
    /// </summary>
    private void gotPlus(){
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _transition = 2;
        _state = START_SELECTOR;
        return;
      case IN_SELECTOR:
        _transition = 2;
        closeSelector();
        _state = START_SELECTOR;
        return;
      default:
        parseError("Bad token +",_state);
        break;
      }
    }

    private void gotTilde(){
      switch(_state){
      case IN_ATTRIBUTE:
        _attribute._match = 1;
        return;
      default:
        parseError("Bad token ~",_state);
        break;
      }
    }

    private void gotVert(){
      switch(_state){
      case IN_ATTRIBUTE:
        _attribute._match = 3;
        return;
      default:
        parseError("Bad token ~",_state);
        break;
      }
    }

    /// <summary>
    /// '=' sets match kind 0 and expects the attribute value as the next word.
    /// </summary>
    private void gotEqual(){
      switch(_state){
      case IN_ATTRIBUTE:
        _attribute._match = 0;
        _state = END_ATTRIBUTE;
        return;
      default:
        parseError("Bad token =",_state);
        break;
      }
    }

    private void gotLBra() {
      switch(_state){
      case START_RULE:
        beginRule();
        goto case START_SELECTOR;
      case START_SELECTOR:
        _selector = new Selector();
        goto case IN_SELECTOR;
      case IN_SELECTOR:
        _attribute = new Attribute();
        _state = START_ATTRIBUTE;
        return;
      default:
        parseError("Bad token [",_state);
        break;
      }
    }

    /// <summary>
    /// A ']' straight after the attribute name means a presence-only test and sets match kind 2;
    /// after a value, the attribute is simply attached.
    /// </summary>
    private void gotRBra() {
      switch(_state){
      case IN_ATTRIBUTE:
         _attribute._match = 2;
        goto case CLOSE_ATTRIBUTE;
      case CLOSE_ATTRIBUTE:
        _selector.AddAttribute(_attribute);
        _state = IN_SELECTOR;
        return;
      default:
        parseError("Bad token ]",_state);
        break;
      }
    }

    private void gotLCur(){
      switch(_state){
      case IN_SELECTOR:
        closeSelector();
        goto case START_SELECTOR;
      case START_SELECTOR:
        if(_previousSelector==null){
          parseError("Bad Token {",_state);
           _state = START_SELECTOR;
        }else{
          _state = START_DECL;
        }
        if(_ruleindex!=-1){
          closeGroupedRule();
        }
        return;
      case IGNORE_AT_RULE:
        if(_at_type == MEDIA) {
          _count++;
          return;
        }
        goto default;
      case IN_MEDIA_SELECTOR:
        closeMediaSelector();
        return;
      default:
        parseError("Bad token {",_state);
        break;
      }
    }

    private void gotRCur(){
      switch(_state){
      case START_DECL:
      case END_DECL:
        closeRule();
        _state = START_RULE;
        return;
      case IGNORE_AT_RULE:
        if(_at_type==MEDIA){
          _count--;
          if(_count!=0){
            return;
          }
        }
        _state = START_RULE;
        _at_type =-1;
        resetTokenizer();
        return;
      case START_RULE:
        if(_at_type == MEDIA){
          _at_type =-1;
          return;
        }
        goto default;
      default:
        parseError("Bad token }",_state);
        break;
      }
    }

    private void gotSCol() {
      switch(_state){
      case END_DECL:
        _state = START_DECL;
        resetTokenizer();
        return;
      case IN_IMPORT_MEDIA_SELECTOR:
        closeImportMediaSelector();
        _state = START_RULE;
        _at_type = -1;
        return;
      case END_IMPORT_URL:
      case START_IMPORT_MEDIA_SELECTOR:
        if(_media.Count==0){
          closeImportMediaSelector();
          _state = START_RULE;
          _at_type =-1;
          return;
        }
        goto default;
      case IGNORE_AT_RULE:
        _state = START_RULE;
        _at_type =-1;
        resetTokenizer();
        return;
      default:
        parseError("Bad token ;",_state);
        break;
      }
    }

    /// <summary>
    /// A comma after a selector starts a new grouped rule, so each comma-separated chain becomes
    /// its own Rule. In media lists it just waits for the next medium.
    /// </summary>
    private void gotCom(){
      switch(_state){
      case IN_SELECTOR:
        closeSelector();
        if(_ruleindex !=-1){
          closeGroupedRule();
        }
        beginGroupedRule();
        _state = START_SELECTOR;
        return;
      case IN_MEDIA_SELECTOR:
        _state = START_MEDIA_SELECTOR;
        return;
      case IN_IMPORT_MEDIA_SELECTOR:
        _state = START_IMPORT_MEDIA_SELECTOR;
        return;
      default:
        parseError("Bad token ,",_state);
        break;
      }
    }

    /// <summary>
    /// '@' is valid only where a rule may start.
    /// </summary>
    private void gotAt(){
      switch(_state){
      case START_RULE:
        _state = START_AT_RULE; 
        return;
      default:
        parseError("Bad token @",_state);
        break;
      }
    }

    private void gotLPar(){
      switch(_state){
      case IN_IMPORT_URL:
        break;
      default:
        parseError("Bad token @",_state);
        break;
      }
    }

    private void gotRPar(){
      switch(_state){
      case IN_IMPORT_URL:
        _state = END_IMPORT_URL;
        return;
      default:
        parseError("Bad token @",_state);
        break;
      }
    }

  }
}
