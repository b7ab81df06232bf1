<%@ Page Language="C#" AutoEventWireup="true" Inherits="camera" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Camera</title></head>
<body>
  <form id="form1" runat="server">
    <h2>Camera</h2>
    <video id="video" width="320" height="240" autoplay></video>
    <script>
      if (navigator.mediaDevices) navigator.mediaDevices.getUserMedia({ video: true }).then(function (s) { document.getElementById('video').srcObject = s; });
    </script>
  </form>
</body>
</html>
