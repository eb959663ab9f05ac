namespace GaldaLor.SnapManager
{
  }
