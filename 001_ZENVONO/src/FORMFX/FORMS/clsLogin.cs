/*
 * Runs a user's network login, session check and logout against one remote endpoint, and keeps the
 * result for the rest of the program. Each request builds key/value pairs including the instance's
 * cached random seed and a command code, joins them with GetPoststring, encrypts the result, and
 * posts it through a shared clsWebPostJobs. ParseAllResponseCodesFromString decrypts the reply,
 * drops the seed-length prefix, turns the next five characters into a LoginResponseCodes value and
 * keeps the rest as a token in a new LoginResponder. IsUserLoggedIn, UserFormattedMessage and
 * ActiveToken are all worked out from that responder. Credentials and login flags are read from
 * and written to the application settings, and they are persisted only inside ProcessLoginAttempt.
 */
using System ;
using System . Collections ;
using System . ComponentModel ;
using System . Data ;
using System . Drawing ;
using System . Security . Cryptography ;
using System . Text ;
using System . Windows . Forms ;
using ZENVONO . WEBLIB ;
using ZENVONO . DATALIB . ENCRYPTION ;

using ZENVONO . Properties ;
using System . IO ;


namespace ZENVONO.FORMFX.FORMS
{
    // NON VISUAL CLASS - compatible with the DELPHI Component modeling
    public class clsLogin
    {
        #region LOCAL-DATA
        /// <summary>
        /// Created on first use by EncryptoClass. The same instance encrypts every outgoing post
        /// and decrypts every reply.
        /// </summary>
        EncryptionHandlers m_EncryptoClass = null;
        /// <summary>
        /// Static, so every clsLogin instance in the process shares one poster once it has been
        /// created.
        /// </summary>
        static clsWebPostJobs m_LOGINPOSTER = null;
        private EncryptionHandlers EncryptoClass
        {
            get
            {
                // Lazy creation, so a value assigned through the setter is kept and used instead.
                if (m_EncryptoClass == null)
                    m_EncryptoClass = new EncryptionHandlers();
                return m_EncryptoClass;
            }
            set
            {
                m_EncryptoClass = value;
            }
        }
        private clsWebPostJobs LOGINPOSTER
        {
            get
            {
                if (m_LOGINPOSTER == null)
                    m_LOGINPOSTER = new clsWebPostJobs();
                return m_LOGINPOSTER;
            }
            set
            {
                m_LOGINPOSTER = value;
            }
        }

        #endregion
        #region misc-accessors

        private string m_RandomSeed;
        /// <summary>
        /// Generated once, then reused by every request this instance makes.
        /// ParseAllResponseCodesFromString needs the same value to know how many leading characters
        /// to skip in a reply.
        /// </summary>
        public string RandomSeed
        {
            get
            {
                // A null or empty value, including one assigned through the setter, makes a new
                // seed on the next read.
                if (string.IsNullOrEmpty(m_RandomSeed))
                {
                    m_RandomSeed = GetRandomSeed();
                }
                return m_RandomSeed;
            }
            set { m_RandomSeed = value; }
        }
        #endregion
        /// <summary>
        /// Returns a decimal string built from four cryptographically random bytes, in the range
        /// 2222 to 64122.
        /// </summary>
        private string GetRandomSeed()
        {
            string RetVal = "";

            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(randomBytes);
            }

            // The span is 64123 - 2222 = 61901. A random uint of 100000 gives 100000 % 61901 =
            // 38099, and 38099 + 2222 = 40321. The largest result is 2222 + 61900 = 64122, so the
            // seed is always four or five characters long.
            RetVal = (2222 + (int)(BitConverter.ToUInt32(randomBytes, 0) % (uint)(64123 - 2222))).ToString();

            return RetVal;
        }
        /// <summary>
        /// Each member's numeric value equals the five-digit text that LoginResponder maps onto it.
        /// NOTASSIGNED has no text form and is only the initial value of m_LoginResponseCode.
        /// </summary>
        public enum LoginResponseCodes
        {
            /// <summary>
            /// 20099
            /// </summary>
            NOTASSIGNED = 20099,
            /// <summary>
            /// 20001
            /// </summary>
            INCORRECT_LOGIN = 20001,
            /// <summary>
            /// 20002
            /// </summary>
            INCORRECT_PASS = 20002,
            /// <summary>
            /// 20003
            /// </summary>
            OVER_MAX_USER = 20003,
            /// <summary>
            /// 20004
            /// </summary>
            ALREADY_IN = 20004,
            /// <summary>
            /// 20010
            /// </summary>
            INCORRECT_VERSION = 20010,
            /// <summary>
            /// 20011
            /// </summary>
            INCOMPATIBLE_VERSION = 20011,
            /// <summary>
            /// 10001
            /// </summary>
            NODE_ACCEPTED = 10001,
            /// <summary>
            /// 10002
            /// </summary>
            LOGOUT = 10002,
            /// <summary>
            /// 10020
            /// </summary>
            CHECK_CONFIRMED = 10020,
            /// <summary>
            /// 20020
            /// </summary>
            CHECK_FAILED = 20020,
            /// <summary>
            /// 20030
            /// </summary>
            UNKNOWN_REQUEST = 20030,
            /// <summary>
            /// 30001
            /// </summary>
            SERVER_ERROR = 30001
        }
        private LoginRequestType m_LoginType;
        /// <summary>
        /// Starts as NOTASSIGNED so the getter can tell that nothing was ever assigned.
        /// </summary>
        private LoginResponseCodes m_LoginResponseCode = LoginResponseCodes.NOTASSIGNED;
        public LoginResponseCodes LoginResponseCode
        {
            get
            {
                // On the first read with no assignment, the value is replaced for good by
                // UNKNOWN_REQUEST. NOTASSIGNED is therefore never returned.
                if (m_LoginResponseCode == LoginResponseCodes.NOTASSIGNED)
                    m_LoginResponseCode = LoginResponseCodes.UNKNOWN_REQUEST;
                return m_LoginResponseCode;
            }
            set { m_LoginResponseCode = value; }
        }

        private LoginResponder m_LoginResponseObject;
        /// <summary>
        /// Replaced with a new LoginResponder after each login, check or logout. The other members
        /// read the current code and token from here.
        /// </summary>
        public LoginResponder LoginResponseObject 
        {
            get
            {
                if (m_LoginResponseObject == null)
                    m_LoginResponseObject = new LoginResponder();
                return m_LoginResponseObject;
            }
            set { m_LoginResponseObject = value; }
        }
        /// <summary>
        /// Set at the start of Login, CheckLogin and LogOut. ParseAllResponseCodesFromString reads
        /// it to decide whether the reply's trailing text becomes the new token.
        /// </summary>
        public LoginRequestType LoginType
        {
            get
            {
                return m_LoginType;
            }
            set { m_LoginType = value; }
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool m_IsUserLoggedIn = false;
        /// <summary>
        /// Worked out again on every read from the current responder's code. NODE_ACCEPTED,
        /// CHECK_CONFIRMED and ALREADY_IN count as logged in, and every other code counts as logged
        /// out.
        /// </summary>
        public bool IsUserLoggedIn
        {
            get
            {
                bool Loggedin = false;
                // A new LoginResponder holds ResponseCode 0, which is not a declared member. It
                // reaches the default branch, so the user reads as not logged in until a reply is
                // parsed.
                switch (LoginResponseObject.ResponseCode)
                {
                    case LoginResponseCodes.NODE_ACCEPTED://10001
                        {
                            Loggedin = true;
                            break;
                        }
                    case LoginResponseCodes.LOGOUT://10002
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.CHECK_CONFIRMED://10020
                        {
                            Loggedin = true;
                            break;
                        }
                        //ERROR CODES
                    case LoginResponseCodes.INCORRECT_LOGIN://20001
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.INCORRECT_PASS://20002
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.OVER_MAX_USER://20003
                        {
                            Loggedin = false;
                            break;
                        }
                    // ALREADY_IN is an error-range code, but it is still treated as a live
                    // session.
                    case LoginResponseCodes.ALREADY_IN://20004
                        {
                            Loggedin = true;
                            break;
                        }
                    case LoginResponseCodes.INCORRECT_VERSION://20010
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.INCOMPATIBLE_VERSION://20011
                        {
                            Loggedin = false;
                            break;
                        }
                        //STAT-CODES
                    case LoginResponseCodes.CHECK_FAILED://20020
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.UNKNOWN_REQUEST://20030
                        {
                            Loggedin = false;
                            break;
                        }
                    case LoginResponseCodes.SERVER_ERROR://30001
                        {
                            Loggedin = false;
                            break;
                        }
                    default:
                        Loggedin = false;
                        break;
                }
                // The getter always overwrites the field, so a value stored through the setter is
                // lost on the next read.
                m_IsUserLoggedIn = Loggedin;

                return m_IsUserLoggedIn;
            }
            set
            {
                m_IsUserLoggedIn = value;
            }
        }
        /// <summary>
        /// Holds one parsed server reply, a response code and a token, and converts between the
        /// five-digit response text and LoginResponseCodes.
        /// </summary>
        public class LoginResponder
        {
            #region CONSTANT RESPONSE CODES
            //error codes
            private const string CONST_INCORRECT_LOGIN = "20001";
            private const string CONST_INCORRECT_PASS = "20002";
            private const string CONST_OVER_MAX_USER = "20003";
            private const string CONST_ALREADY_IN = "20004";
            private const string CONST_INCORRECT_VERSION = "20010";
            private const string CONST_INCOMPATIBLE_VERSION = "20011";
            //processed codes
            private const string CONST_NODE_ACCEPTED = "10001";
            private const string CONST_LOGOUT = "10002";
            private const string CONST_CHECK_CONFIRMED = "10020";
            private const string CONST_CHECK_FAILED = "20020";
            private const string CONST_UNKNOWN_REQUEST = "20030";
            private const string CONST_SERVER_ERROR = "30001";
            #endregion
            #region METHODS
            /// <summary>
            /// Returns the enum member name for a five-digit code string or for a name string. Any
            /// other input, including null, gives "SERVER_ERROR".
            /// </summary>
            public string GetResponseCodeAsText(string response)
            {
                string textval = "NA";

                try
                {
                    switch (response)
                    {
                        case CONST_INCORRECT_LOGIN:
                        // Names are accepted as well as digits because CheckLogin and LogOut pass
                        // ResponseCode.ToString(), which produces the member name (for example
                        // "LOGOUT"), not the number.
                        case "INCORRECT_LOGIN":
                            {
                                textval = "INCORRECT_LOGIN";
                                break;
                            }
                        case CONST_INCORRECT_PASS:
                        case "INCORRECT_PASS":
                            {
                                textval = "INCORRECT_PASS";
                                break;
                            }
                        case CONST_OVER_MAX_USER:
                        case "OVER_MAX_USER":
                            {
                                textval = "OVER_MAX_USER";
                                break;
                            }
                        case CONST_ALREADY_IN:
                        case "ALREADY_IN":
                            {
                                textval = "ALREADY_IN";
                                break;
                            }
                        case CONST_INCORRECT_VERSION:
                        case "INCORRECT_VERSION":
                            {
                                textval = "INCORRECT_VERSION";
                                break;
                            }
                        case CONST_INCOMPATIBLE_VERSION:
                        case "INCOMPATIBLE_VERSION":
                            {
                                textval = "INCOMPATIBLE_VERSION";
                                break;
                            }
                        case CONST_NODE_ACCEPTED:
                        case "NODE_ACCEPTED":
                            {
                                textval = "NODE_ACCEPTED";
                                break;
                            }
                        case CONST_LOGOUT:
                        case "LOGOUT":
                            {
                                textval = "LOGOUT";
                                break;
                            }
                        case CONST_CHECK_CONFIRMED:
                        case "CHECK_CONFIRMED":
                            {
                                textval = "CHECK_CONFIRMED";
                                break;
                            }
                        case CONST_CHECK_FAILED:
                        case "CHECK_FAILED":
                            {
                                textval = "CHECK_FAILED";
                                break;
                            }
                        case CONST_UNKNOWN_REQUEST:
                        case "UNKNOWN_REQUEST":
                            {
                                textval = "UNKNOWN_REQUEST";
                                break;
                            }
                        case CONST_SERVER_ERROR:
                        case "SERVER_ERROR":
                            {
                                textval = "SERVER_ERROR";
                                break;
                            }
                        // Unrecognised text is reported as a server error, not as UNKNOWN_REQUEST.
                        default:
                            textval = "SERVER_ERROR";
                            break;
                    }

                }
                catch (Exception ex)
                {
                    clsErrorHandler.AddErrorItem(ex);
                }
                return textval;
            }
            /// <summary>
            /// Accepts only the five-digit numeric strings, never the names. For example, "20001"
            /// gives INCORRECT_LOGIN, while "INCORRECT_LOGIN" falls to the default.
            /// </summary>
            public clsLogin.LoginResponseCodes GetResponseCodeFromText(string response)
            {
                // The switch on a string does not throw, even for null, so this initial value is
                // always overwritten by one of the branches.
                clsLogin.LoginResponseCodes respval = LoginResponseCodes.UNKNOWN_REQUEST;

                try
                {
                    switch (response)
                    {
                        case CONST_INCORRECT_LOGIN:
                            {
                                respval = LoginResponseCodes.INCORRECT_LOGIN;
                                break;
                            }
                        case CONST_INCORRECT_PASS:
                            {
                                respval = LoginResponseCodes.INCORRECT_PASS;
                                break;
                            }
                        case CONST_OVER_MAX_USER:
                            {
                                respval = LoginResponseCodes.OVER_MAX_USER;
                                break;
                            }
                        case CONST_ALREADY_IN:
                            {
                                respval = LoginResponseCodes.ALREADY_IN;
                                break;
                            }
                        case CONST_INCORRECT_VERSION:
                            {
                                respval = LoginResponseCodes.INCORRECT_VERSION;
                                break;
                            }
                        case CONST_INCOMPATIBLE_VERSION:
                            {
                                respval = LoginResponseCodes.INCOMPATIBLE_VERSION;
                                break;
                            }

                        case CONST_NODE_ACCEPTED:
                            {
                                respval = LoginResponseCodes.NODE_ACCEPTED;
                                break;
                            }
                        case CONST_LOGOUT:
                            {
                                respval = LoginResponseCodes.LOGOUT;
                                break;
                            }
                        case CONST_CHECK_CONFIRMED:
                            {
                                respval = LoginResponseCodes.CHECK_CONFIRMED;
                                break;
                            }
                        case CONST_CHECK_FAILED:
                            {
                                respval = LoginResponseCodes.CHECK_FAILED;
                                break;
                            }
                        case CONST_UNKNOWN_REQUEST:
                            {
                                respval = LoginResponseCodes.UNKNOWN_REQUEST;
                                break;
                            }
                        case CONST_SERVER_ERROR:
                            {
                                respval = LoginResponseCodes.SERVER_ERROR;
                                break;
                            }
                        // Any other text, such as a short or garbled slice of a decrypted reply,
                        // maps to SERVER_ERROR.
                        default:
                            respval = LoginResponseCodes.SERVER_ERROR;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    clsErrorHandler.AddErrorItem(ex);
                }
                return respval;
            }
            #endregion
            #region INTERNAL-ACCESSORS
            /// <summary>
            /// Starts as an empty string, so ActiveToken can test it with IsNullOrEmpty and keep
            /// its own cached token.
            /// </summary>
            private string m_Token = "";
            public string Token
            {
                get
                {
                    return m_Token;
                }
                set { m_Token = value; }
            }
            /// <summary>
            /// Not initialised, so it holds 0 until a reply is parsed. See the default case in
            /// IsUserLoggedIn.
            /// </summary>
            private LoginResponseCodes m_ResponseCode;
            public LoginResponseCodes ResponseCode
            {
                get
                {
                    return m_ResponseCode;
                }
                set { m_ResponseCode = value; }
            }
            #endregion
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]

        private string m_UserFormattedMessage;
        /// <summary>
        /// Gives a user-facing sentence for the current responder's code. Login failures put it
        /// into LoginMessage before the form is shown again.
        /// </summary>
        public string UserFormattedMessage
        {
            get
            {
                // This fallback is always replaced by the switch below, so it is never returned.
                if (string.IsNullOrEmpty(m_UserFormattedMessage))
                {
                    m_UserFormattedMessage = "Unknown Server Response";
                }

                string outstr = "";

                switch (LoginResponseObject.ResponseCode)
                {
                    case LoginResponseCodes.NODE_ACCEPTED://10001
                        {
                            outstr = "Login Successful";
                            break;
                        }
                    case LoginResponseCodes.LOGOUT://10002
                        {
                            outstr = "User Logged Out.";
                            break;
                        }
                    case LoginResponseCodes.CHECK_CONFIRMED://10020
                        {
                            outstr = "Session Confirmed. User Logged in.";
                            break;
                        }
                        //ERROR CODES
                    case LoginResponseCodes.INCORRECT_LOGIN://20001
                        {
                            // INCORRECT_LOGIN and INCORRECT_PASS share one message, so the user is
                            // not told which of the two was wrong.
                            outstr = "Username or Password Incorrect";
                            break;
                        }
                    case LoginResponseCodes.INCORRECT_PASS://20002
                        {
                            outstr = "Username or Password Incorrect";
                            break;
                        }
                    case LoginResponseCodes.OVER_MAX_USER://20003
                        {
                            outstr = "Too many users logged in.";
                            break;
                        }
                    case LoginResponseCodes.ALREADY_IN://20004
                        {
                            outstr = "Session Validated. User Logged in.";
                            break;
                        }
                    case LoginResponseCodes.INCORRECT_VERSION://20010
                        {
                            outstr = "Incorrect Version";
                            break;
                        }
                    case LoginResponseCodes.INCOMPATIBLE_VERSION://20011
                        {
                            outstr = "Incompatible Version";
                            break;
                        }
                    //STAT-CODES
                    case LoginResponseCodes.CHECK_FAILED://20020
                        {
                            outstr = "Session Validation Failed. User Logged out.";
                            break;
                        }
                    case LoginResponseCodes.UNKNOWN_REQUEST://20030
                        {
                            outstr = "Unknown response from server.";
                            break;
                        }
                    case LoginResponseCodes.SERVER_ERROR://30001
                        {
                            outstr = "Server Error.";
                            break;
                        }
                    default:
                        outstr = "Unknown Response";
                        break;
                }
                // Overwritten on every read, so text assigned through the setter is never
                // returned.
                m_UserFormattedMessage = outstr;
                return m_UserFormattedMessage;
            }
            set
            {
                m_UserFormattedMessage = value;
            }
        }
        /// <summary>
        /// Picks how ParseAllResponseCodesFromString treats the text after the response code.
        /// </summary>
        public enum LoginRequestType
        {
            /// <summary>
            /// LoginRequestType.LOGIN
            /// </summary>
            LOGIN,
            /// <summary>
            /// LoginRequestType.CHECK
            /// </summary>
            CHECK,
            /// <summary>
            /// LoginRequestType.LOGOUT
            /// </summary>
            LOGOUT
        }
        /// <summary>
        /// The default value is url_unknown, so a new instance starts there until WebTarget
        /// substitutes the login address.
        /// </summary>
        public enum CommonWebAddresses
        {
            /// <summary>
            /// CommonWebAddresses.url_unknown
            /// </summary>
            url_unknown,
            /// <summary>
            /// CommonWebAddresses.networklogin_url
            /// </summary>
            networklogin_url,
            /// <summary>
            /// CommonWebAddresses.networklogout_url
            /// </summary>
            networklogout_url,
            /// <summary>
            /// CommonWebAddresses.network_login_check_url
            /// </summary>
            network_login_check_url,
            /// <summary>
            /// CommonWebAddresses.logfileposturl
            /// </summary>
            logfileposturl
        }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]

        private CommonWebAddresses m_WebTarget;
        /// <summary>
        /// A target never set (url_unknown) is turned into networklogin_url on first read and
        /// stored. Every request posts there unless a caller assigns another target.
        /// </summary>
        public CommonWebAddresses WebTarget
        {
            get
            {
                if (m_WebTarget == CommonWebAddresses.url_unknown)
                    m_WebTarget = CommonWebAddresses.networklogin_url;
                return m_WebTarget;


            }
            set { m_WebTarget = value; }
        }
        /// <summary>
        /// Maps a target to its endpoint string. logfileposturl, url_unknown and any exception give
        /// an empty string.
        /// </summary>
        private static string GetCommonURL(CommonWebAddresses enumWebAddressLocators)
        {
            string outputstring = "";
            try
            {
                switch (enumWebAddressLocators)
                {
                    case CommonWebAddresses.logfileposturl:
                        {
                            outputstring = "";
                            break;
                        }
                    // The login, logout and check targets return the same endpoint. The server
                    // tells requests apart by the cmd field in the encrypted body ("LI", "CK" or
                    // "LO").
                    case CommonWebAddresses.networklogin_url:
                        {
                            outputstring = "http://www.vendor-portal.example/LPak/ucproc.php?v=095001&";
                            break;
                        }
                    case CommonWebAddresses.networklogout_url:
                        {
                            outputstring = "http://www.vendor-portal.example/LPak/ucproc.php?v=095001&";
                            break;
                        }
                    case CommonWebAddresses.network_login_check_url:
                        {
                            outputstring = "http://www.vendor-portal.example/LPak/ucproc.php?v=095001&";
                            break;
                        }

                    default:
                        outputstring = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                clsErrorHandler.AddErrorItem(ex);
            }
            return outputstring;
        }
        private int m_LoginAttempts;//its deterministic in the calling instant
        /// <summary>
        /// Never reads as less than 1. ProcessLoginAttempt's reset to 0 therefore comes back as 1,
        /// and LoginMessage shows "Login Attempt:1" on a fresh instance.
        /// </summary>
        private int LoginAttempts
        {
            get
            {
                if (m_LoginAttempts <= 0)
                    m_LoginAttempts = 1;
                return m_LoginAttempts;
            }
            set { m_LoginAttempts = value; }
        }
        private string m_UID;
        /// <summary>
        /// When the cached value is empty, it is loaded from the NetworkLoginID setting. The setter
        /// updates that setting in memory, and it reaches disk only when ProcessLoginAttempt calls
        /// Save.
        /// </summary>
        private string UID
        {
            get
            {
                if (string.IsNullOrEmpty(m_UID))
                {
                    m_UID = ZENVONO.Properties.Settings.Default["NetworkLoginID"].ToString();
                }
                return m_UID;
            }
            set
            {
                ZENVONO.Properties.Settings.Default.NetworkLoginID = value;
                m_UID = value;
            }
        }
        private string m_PWD;
        /// <summary>
        /// Works the same way as UID, using the NetworkLoginPWD setting. After ProcessLoginAttempt
        /// clears it, the getter reloads the now-empty setting and still returns an empty string.
        /// </summary>
        private string PWD
        {
            get
            {
                if (string.IsNullOrEmpty(m_PWD))
                {
                    m_PWD = ZENVONO.Properties.Settings.Default["NetworkLoginPWD"].ToString();
                }
                return m_PWD;
            }
            set
            {
                ZENVONO.Properties.Settings.Default.NetworkLoginPWD = value;
                m_PWD = value;
            }
        }
        private bool m_RememberLogin = false;
        /// <summary>
        /// Every read reloads NetworkRememberLogin from settings, so a value set on the field alone
        /// does not last past the next read.
        /// </summary>
        public bool RememberLogin
        {
            get
            {
                this.m_RememberLogin = (bool)ZENVONO.Properties.Settings.Default["NetworkRememberLogin"];
                return this.m_RememberLogin;
            }
            set
            {
                ZENVONO.Properties.Settings.Default.NetworkRememberLogin = value;
                this.m_RememberLogin = value;
            }
        }
        private bool m_AutomaticallyLogin = false;
        public bool AutomaticallyLogin
        {
            get
            {
                // The getter goes through the setter, so every read copies NetworkAutoLogin back
                // into the settings and the field before returning the field.
                AutomaticallyLogin = (bool)ZENVONO.Properties.Settings.Default["NetworkAutoLogin"];
                return this.m_AutomaticallyLogin;
            }
            set
            {
                ZENVONO.Properties.Settings.Default.NetworkAutoLogin = value;
                this.m_AutomaticallyLogin = value;
            }
        }
        private string m_ActiveToken;
        /// <summary>
        /// Returns the current responder's token when it is non-empty. Otherwise it returns the
        /// last token it cached, which lets a token from a successful login survive later replies
        /// that carry none.
        /// </summary>
        public string ActiveToken
        {
            get
            {
                if (!string.IsNullOrEmpty(this.LoginResponseObject.Token))
                {
                    m_ActiveToken = this.LoginResponseObject.Token;
                }
                return m_ActiveToken;
            }
            set
            {
                m_ActiveToken = value;
            }
        }
        private string m_LoginMessage;
        /// <summary>
        /// Built from the attempt count only while empty. After the first read it stays fixed until
        /// frmLogin_LogonAttempted assigns a failure message.
        /// </summary>
        public string LoginMessage
        {
            get
            {
                if (string.IsNullOrEmpty(m_LoginMessage))
                {
                    m_LoginMessage = "Login Attempt:" + this.LoginAttempts.ToString();
                }
                return m_LoginMessage;

            }
            set
            {
                m_LoginMessage = value;
            }
        }
        /// <summary>
        /// Starts a login either silently from stored credentials or through frmLoginMain. It
        /// returns an empty string on every path, so callers must read IsUserLoggedIn or
        /// UserFormattedMessage for the outcome.
        /// </summary>
        public string Login()
        {
            string outputstring = "";
            try
            {
                this.LoginType = LoginRequestType.LOGIN;
                // Auto-login posts straight away with stored values. If that post fails,
                // ProcessLoginAttempt turns auto-login off, so the next call to Login shows the
                // form.
                if (this.AutomaticallyLogin)
                {
                    //skip the Form call since there is no user interact to occur
                    this.ProcessLoginAttempt(this.LoginAttempts, this.UID, this.PWD, this.RememberLogin, this.AutomaticallyLogin);
                }
                else
                {
                    // The form is filled with the stored credentials, flags, attempt count and the
                    // current LoginMessage, which carries the previous failure text on a retry.
                    frmLoginMain frmLogin = new frmLoginMain(UID, PWD, RememberLogin, AutomaticallyLogin, this.LoginAttempts, this.LoginMessage);
                    // The form does not post on its own. Each submission raises LogonAttemptEvent,
                    // and frmLogin_LogonAttempted performs the request.
                    frmLogin.LogonAttemptEvent += new LogonAttemptHandler(frmLogin_LogonAttempted);
                    DialogResult RetVal = frmLogin.ShowDialog();

                    switch (RetVal)
                    {
                        // The form is disposed only for OK and Cancel. Any other dialog result
                        // leaves it undisposed.
                        case DialogResult.OK:
                            {
                                frmLogin.Dispose();
                                break;
                            }
                        case DialogResult.Cancel:
                            {
                                frmLogin.Dispose();
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }


                }
            }
            catch (Exception ex)
            {
                // Exceptions from the form or the request are passed to
                // clsErrorHandler.AddErrorItem, and the method still returns an empty string.
                clsErrorHandler.AddErrorItem(ex);
            }
            return outputstring;
        }
        /// <summary>
        /// Handles one submission from the form. It enforces the five-attempt limit, posts the
        /// credentials, and on failure increments the count and calls Login again with an updated
        /// message.
        /// </summary>
        private void frmLogin_LogonAttempted(object sender, LogonAttemptEventArgs e)
        {
            // The limit applies only when not logged in. On the fifth try, the user gets a
            // message, the count resets to 1 and no request is sent.
            if ((this.LoginAttempts >= 5) && (!this.IsUserLoggedIn))
            {
                MessageBox.Show("Too many Login Attempts.Please wait 5 minutes and try again.");
                LoginAttempts = 1;
                return;
            }
            this.ProcessLoginAttempt(e.NumberOfAttempts, e.UserName, e.Password, e.RememberLogin, e.AutoLogin);
            // IsUserLoggedIn is evaluated from the responder that ProcessLoginAttempt has just
            // replaced.
            if (this.IsUserLoggedIn == false)
            {
                this.LoginAttempts += 1;//default of 1 from do-nothing starting point
                // For example, a second failed try with code 20002 gives "Login Failed[2]:Username
                // or Password Incorrect".
                this.LoginMessage = "Login Failed[" + this.LoginAttempts.ToString() + "]:" + this.UserFormattedMessage;
                // Login runs again from inside this handler and opens a new frmLoginMain with the
                // updated message and attempt count.
                this.Login();
            }
            else
            {
                // A successful login resets the count, so a later session starts again at one.
                this.LoginAttempts = 1;
            }
        }
        /// <summary>
        /// Asks the server whether the current token is still valid and returns the response code
        /// name, for example "CHECK_CONFIRMED", or an empty string if an exception occurs.
        /// </summary>
        public string CheckLogin()
        {
            string outputstring = "";
            // The URL is resolved before the try block, and WebTarget defaults to the login
            // endpoint.
            string posturl = GetCommonURL(this.WebTarget);
            try
            {
                this.LoginType = LoginRequestType.CHECK;

                System.Collections.Hashtable postHash = new System.Collections.Hashtable();

                postHash.Add("rnd", RandomSeed);
                postHash.Add("cmd", "CK");
                // Sends the token held by the current responder. After a login this is the text
                // that followed the response code in the login reply.
                postHash.Add("id", this.LoginResponseObject.Token);

                string postString = GetPoststring(postHash);

                string encryptedPost = EncryptoClass.encryptString(postString);

                string responseString = LOGINPOSTER.PostFormDataToWebPage(posturl, encryptedPost);

                // The parser runs with LoginType set to CHECK, so the new responder keeps
                // ActiveToken instead of taking the reply's trailing text.
                this.LoginResponseObject = ParseAllResponseCodesFromString(responseString);
                // Passes the enum member name, which GetResponseCodeAsText accepts through its
                // name cases.
                outputstring = this.LoginResponseObject.GetResponseCodeAsText(this.LoginResponseObject.ResponseCode.ToString());

            }
            catch (Exception ex)
            {
                clsErrorHandler.AddErrorItem(ex);
            }
            return outputstring;

        }
        /// <summary>
        /// Works like CheckLogin but sends cmd "LO". The returned name is, for example, "LOGOUT",
        /// and after that reply IsUserLoggedIn reads false.
        /// </summary>
        public string LogOut()
        {
            string outputstring = "";
            string posturl = GetCommonURL(this.WebTarget);
            try
            {
                // Must be set before parsing so that the token carries over from ActiveToken and
                // is not replaced by the reply's trailing text.
                this.LoginType = LoginRequestType.LOGOUT;

                System.Collections.Hashtable postHash = new System.Collections.Hashtable();

                postHash.Add("rnd", RandomSeed);
                postHash.Add("cmd", "LO");
                postHash.Add("id", this.LoginResponseObject.Token);

                string postString = GetPoststring(postHash);

                string encryptedPost = EncryptoClass.encryptString(postString);

                string responseString = LOGINPOSTER.PostFormDataToWebPage(posturl, encryptedPost);

                this.LoginResponseObject = ParseAllResponseCodesFromString(responseString);

                outputstring = this.LoginResponseObject.GetResponseCodeAsText(this.LoginResponseObject.ResponseCode.ToString());

            }
            catch (Exception ex)
            {
                clsErrorHandler.AddErrorItem(ex);
            }
            return outputstring;
        }
        /// <summary>
        /// Stores the submitted credentials and flags, posts a login request, and then either
        /// persists the settings or clears the password and both flags before saving. It does not
        /// use iLoginAttempts.
        /// </summary>
        private void ProcessLoginAttempt(int iLoginAttempts, string sUID, string sPWD, bool bRemember, bool bAutoLogin)
        {
            try
            {
                //save the data ONLY as requested in the form
                this.UID = sUID;
                this.PWD = sPWD;
                this.RememberLogin = bRemember;
                this.AutomaticallyLogin = bAutoLogin;

                //begin the request      
                string responseString = "";
                // The target URL comes from WebTarget, which falls back to the login endpoint.
                string posturl = GetCommonURL(this.WebTarget);

                System.Collections.Hashtable postHash = new System.Collections.Hashtable();
                postHash.Add("rnd", RandomSeed);
                postHash.Add("cmd", "LI");
                postHash.Add("id", this.UID);
                // The password is sent as part of the body that is then encrypted, not as a
                // separate field.
                postHash.Add("pd", this.PWD);

                string postString = GetPoststring(postHash);

                string encryptedPost = EncryptoClass.encryptString(postString);

                responseString = LOGINPOSTER.PostFormDataToWebPage(posturl, encryptedPost);

                // The parser runs with LoginType set to LOGIN, so the reply's trailing text
                // becomes the new token.
                this.LoginResponseObject = ParseAllResponseCodesFromString(responseString);

                // Credentials are kept only when the login succeeded and Remember was ticked. A
                // success without Remember still goes down the clearing branch.
                if ((this.IsUserLoggedIn) && (this.RememberLogin))
                {
                    // Setting 0 reads back as 1 through LoginAttempts.
                    this.LoginAttempts = 0;
                    ZENVONO.Properties.Settings.Default.Save();
                }
                else
                {
                    // UID is not cleared here, so the username remains prefilled on the next form,
                    // while the password and both flags are wiped and saved.
                    PWD = "";
                    RememberLogin = false;
                    AutomaticallyLogin = false;
                    ZENVONO.Properties.Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                // If posting or parsing throws, the settings changes made above remain in memory
                // unsaved and the previous responder is kept.
                clsErrorHandler.AddErrorItem(ex);
            }
        }
        /// <summary>
        /// Joins the pairs as key=value separated by "&amp;" and drops the single trailing "&amp;".
        /// For example, rnd 40321 and cmd CK give "rnd=40321&amp;cmd=CK", with the pairs in
        /// Hashtable order. An empty table gives an empty string.
        /// </summary>
        private string GetPoststring(Hashtable hsh)
        {
            string retval = "";
            try
            {
                // Hashtable enumeration order is not insertion order, so the field order in the
                // posted string is not fixed. No value is URL-encoded.
                foreach (DictionaryEntry val in hsh)
                {
                    retval += val.Key.ToString() + "=" + val.Value.ToString() + "&";
                }
                if (retval.EndsWith("&"))
                {
                    retval = retval.Remove(retval.Length - 1, 1);
                }
            }
            catch (Exception ex)
            {
                clsErrorHandler.AddErrorItem(ex);
            }
            return retval;
        }
        /// <summary>
        /// Returns the input with every CRLF pair removed and makes no other change.
        /// </summary>
        private string ParseTokenFromString(string returnstring)
        {
            string tempstr = returnstring;
            tempstr = tempstr.Replace("\r\n", "");

            return tempstr;
        }
        /// <summary>
        /// Turns an encrypted reply into a new LoginResponder. It strips CRLF and the literal
        /// "095001", decrypts the text, skips as many characters as RandomSeed has, reads the next
        /// five as the code and keeps the remainder.
        /// </summary>
        private LoginResponder ParseAllResponseCodesFromString(string returnstring)
        {
            LoginResponder outresponse = new LoginResponder();
            string tempstr = returnstring;
            tempstr = tempstr.Replace("\r\n", "");
            // Every occurrence of this literal is removed before decryption, not only a leading
            // one.
            tempstr = tempstr.Replace("095001", "");

            // This must be the same seed sent in the request. That holds because RandomSeed is
            // cached for the whole instance.
            string random = RandomSeed;
            string decrypted = EncryptoClass.decryptString(tempstr);

            // With seed "40321" and decrypted text "4032110001ABC", preval is "10001ABC". The
            // prefix is skipped without being compared to the seed.
            string preval = decrypted.Substring(random.Length);

            // If fewer than five characters remain, Substring throws. The caller's catch then logs
            // the exception, and LoginResponseObject keeps its earlier value.
            string mid_crypt = preval.Substring(0, 5);
            string post_crypt = preval.Substring(mid_crypt.Length);

            // Continuing the example, "10001" maps to NODE_ACCEPTED. Any five characters that are
            // not a known code map to SERVER_ERROR.
            outresponse.ResponseCode = this.LoginResponseObject.GetResponseCodeFromText(mid_crypt);// "20001"
            if (this.LoginType == LoginRequestType.LOGIN)
            {
                // Only a login reply sets the token from the reply, in the example "ABC".
                outresponse.Token = post_crypt;
            }
            else if (this.LoginType == LoginRequestType.CHECK)
            {
                // ActiveToken is read from the responder that is still current, so the token from
                // the last login carries into the new responder.
                outresponse.Token = ActiveToken;
            }
            else if (this.LoginType == LoginRequestType.LOGOUT)
            {
                outresponse.Token = ActiveToken;
            }

            return outresponse;
        }

    }//END-OF-CLASS
}//end-of-namespace
