/*
 * Declares a parameterless delegate type, a three-step DrawState enum, and, in the FyberPlugin
 * namespace, enums of user profile categories such as connection, education, ethnicity, gender,
 * marital status and orientation.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

delegate void DelegateShowInterstitialAd();

enum DrawState { start, drawing, end }

namespace FyberPlugin
{
    public enum UserConnection { wifi, three_g }

    public enum UserEducation { other, none, high_school, in_college, some_college, associates, bachelors, masters, doctorate }

    public enum UserEthnicity { asian, black, hispanic, indian, middle_eastern, native_american, pacific_islander, white, other }

    public enum UserGender { male, female, other }

    public enum UserMaritalStatus { single, relationship, married, divorced, engaged }

    public enum UserSexualOrientation { straight, bisexual, gay, unknown }

}
