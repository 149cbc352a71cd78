namespace Aspose.Email { }
